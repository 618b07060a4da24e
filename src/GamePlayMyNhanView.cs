using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MVC.entrance.gate;
using UnityEngine.UI;

/// <summary>
/// Slot screen view: builds the reels, sends spin requests, plays the result animation and keeps
/// the local round history.
/// </summary>
public class GamePlayMyNhanView : MonoBehaviour
{
    public Hashtable jars;
    public PopupMoHop popupMoHop;
    private int gameType;
    private int numItems = 140;
    private int numColumns = 5;
    private int countFreeTurn = 0;
    private int numItemsType = 7;
    private long betting = 0;
    private string currency = null;
    private bool tuQuay;
    private bool dangQuay = false;
    private bool replaying = false;
    private bool hasOpenHopQua = false;
    public Text txtMyMoney;
    public Text txtTotalBet;
    public Text txtMoneyWin;
    public Text txtNumCuaDat;
    public Text txtBetting;
    public Text lblJarRatio;
    public Text txtTuQuay;
    public Text freeTurnText;
    public Text txtAwardFreeTurn;
    public Text txtAwardLuckyCoffer;
    public Text lblMoneyExchange;
    public Button btnTuQuay;
    public Button btnQuay;
    public Button btnChonDong;
    public ParticleSystem particle;
    public GameObject itemPrefab;
    public GameObject lightWinNode;
    public GameObject lightNode;
    public GameObject effectNoHuNode;
    public GameObject freeTurnNode;
    public GameObject bgMessage;
    public GameObject[] cac_cot_items;
    public GameObject[] winLines;
    public GameObject[] txtJars;
    public List<NuoiGaSlostInfor> lstCuaDat;
    public List<WinSlostchip> lstWinSlostChip;
    public IList<Image> lst_items;
    public Sprite[] sprt_0;
    public Sprite[] sprt_1;
    public Sprite[] sprt_2;
    private Sprite[][] lstAllSprt;
    private Sprite[] currentSprt;
    private long timeFinish = 0;
    private Coroutine showOneLineCoroutine;

    #region -- Base Utility --

    /// <summary>
    /// Registers the mediator under key 4 and the dialog handler; OnDestroy removes both, so the
    /// key must match there.
    /// </summary>
    protected virtual void Awake()
    {

        Utility.ChangeFrontInObject(gameObject);

        MVC.entrance.gate.Gate.instance.registerMediator(new GamePlayMyNhanMediator(this, 4));
        ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm += OnDialogConfirm;

        MVC.entrance.gate.Gate.instance.sendNotification(125);
    }
    void Start()
    {
        replaying = false;
        // Index order matches gameType from moneyPiBetList: sprt_0 for "100", sprt_1 for "1000",
        // sprt_2 for "10000".
        lstAllSprt = new Sprite[][] { sprt_0, sprt_1, sprt_2 };
        lst_items = new List<Image>();
        popupMoHop.gamePlay = this;
        // Jar values arrive later through HandUpdateChicken; until then jars stays null and
        // ShowJar draws nothing.
        GamePlayMyNhanManager.Instance.GetChickenRar();
        OnClickSlectAll(true);
        ShowNumberCuaDat();      
    }

    private void Update()
    {
        MVC.entrance.gate.Gate.instance.sendNotification(62);

        if (Input.GetKeyDown(KeyCode.Escape))
        {
             UIManager.Instance.ShowConfirmBigSlot(eDialogSureType.eQuitRoom, "Bạn thoát phòng khi đang chơi sẽ bị xử thua.\nBạn có chắc chắn muốn thoát");
        }
    }
    #endregion -- Base Utility --

    #region -- custom function --
    public void UpdateUser()
    {
        // currency is null until HandViewUpdateGame runs, so calling this earlier throws.
        if (currency.Equals("IP"))
        {
            txtMyMoney.GetComponent<TextJumping>().updateText(GameManager.Instance.userInfo.money);
        }
        else
        {
            txtMyMoney.GetComponent<TextJumping>().updateText(GameManager.Instance.userInfo.xu);
        }
    }

    public void UpdatePlayer(long money, string _currency)
    {
        if (currency.Equals(_currency))
        {
            txtMyMoney.GetComponent<TextJumping>().updateText(money);
        }
    }

    /// <summary>
    /// Disables line selection and spin until ResetGame re-enables them at the end of the result
    /// display.
    /// </summary>
    public void StartRotate(List<int> items)
    {
        btnChonDong.interactable = false;
        dangQuay = true;
        btnQuay.interactable = false;
        replaying = false;
        // Sprites are swapped before the tween so the columns slide in already showing the server
        // result.
        initItems(items);
        AudioManager.Instance.PlaySound(AudioManager.SoundEfectCard.VONGQUAY, false);
        for (int i = 0; i < cac_cot_items.Length; i++)
        {
            StartCoroutine(rotate(i));
        }
    }


    IEnumerator rotate(int i)
    {
        // Random 0 to 3 makes each column stop at 3, 3.5, 4 or 4.5 seconds, so the reels land
        // staggered.
        int random = UnityEngine.Random.Range(0, 4);
        yield return new WaitForSeconds(0);
        iTween.MoveFrom(cac_cot_items[i], iTween.Hash("y", 3042, "time", 3f + .5f * random, "islocal", true, "easetype", iTween.EaseType.easeOutQuint));
    }

    /// <summary>
    /// Server symbol ids are 1-based; id 1 maps to currentSprt[0]. Only the first Count images are
    /// changed.
    /// </summary>
    void initItems(List<int> dulieu_tu_server)
    {
        for (int i = 0; i < dulieu_tu_server.Count; i++)
        {
            lst_items[i].sprite = currentSprt[dulieu_tu_server[i] - 1];
            lst_items[i].SetNativeSize();
        }
    }    

    public void HandFinish(ItemsInforMyNhanModel model)
    {

        AudioManager.Instance.StopSound();
        // model.time is in milliseconds; 3000 becomes a 3 second wait in Refresh. Integer division
        // drops fractions, so 2500 gives 2.
        timeFinish = model.time / 1000;
        int ratio = 0;
        string stringNoHu = string.Empty;
        string stringKetQua = string.Empty;
        for (int i = 0; i < model.awards.Length; i++)
        {
            if (model.awards[i].awardType == "money")
            {
                // Ratios of all money awards add up; two lines of x5 and x10 record as "x15 mức
                // cược".
                ratio += model.awards[i].ratio;
            }
            else if (model.awards[i].awardType == "jar")
            {
                // Only the last jar award is kept in the history text.
                stringNoHu = model.awards[i].ratio + "% Hũ";
            }
        }
        AudioManager.Instance.PlaySound(AudioManager.SoundEfectCard.COIN_DROP, false);
        if (model.player.moneyExchange > 0)
        {
            particle.Play();
        }
        // Zero still gets a "+" here, while the history entry adds "+" only for positive values.
        lblMoneyExchange.text = (model.player.moneyExchange >= 0 ? "+" : string.Empty) + Utility.Convert.Chip(model.player.moneyExchange);
        lightWinNode.SetActive(true);
        lightWinNode.transform.localScale = new Vector3(1, 1, 1);
        iTween.RotateAdd(lightWinNode, iTween.Hash("z", 30, "time", 3));
        txtMoneyWin.GetComponent<TextJumping>().updateText(model.player.moneyExchange);
        // Sets the view field before ShowLineFinish, which reads it in _showFreeTurnRemain.
        countFreeTurn = model.freeTurnSize;

        ShowLineFinish(model.awards);
        saveHistory(stringNoHu, stringKetQua, ratio, model);
    }

    public IEnumerator Refresh()
    {
        yield return new WaitForSeconds(timeFinish);
        ResetGame();
    }

    public virtual void saveHistory(string stringNoHu, string stringKetQua, int countRatio, ItemsInforMyNhanModel model)
    {
        string[] dataHistory = new string[5];
        dataHistory[0] = GamePlayMyNhanManager.Instance.results.Count + 1 + string.Empty;
        dataHistory[1] = Utility.Convert.TimeToStringShort(DateTime.Now);
        if (currency.Equals("IP"))
        {
            dataHistory[2] = Utility.Convert.Chip(betting) + " " + GameManager.Instance.stt.currentNameIP;
        }
        else
        {
            dataHistory[2] = Utility.Convert.Chip(betting) + " " + GameManager.Instance.stt.currentNameXu;
        }
        if (stringNoHu != string.Empty)
        {
            stringKetQua = "x" + countRatio + " mức cược + " + stringNoHu;
        }
        else
        {
            stringKetQua = "x" + countRatio + " mức cược";
        }
        dataHistory[3] = (model.player.moneyExchange > 0 ? "+" : string.Empty) + Utility.Convert.Chip(model.player.moneyExchange);
        dataHistory[4] = stringKetQua;

        GamePlayMyNhanManager.Instance.results.Add(dataHistory);
        // History is capped: past 215 entries the oldest entry is dropped.
        if (GamePlayMyNhanManager.Instance.results.Count > 215)
        {
            GamePlayMyNhanManager.Instance.results.RemoveAt(0);
        }
    }

    private void ShowLineFinish(AwadsMyNhanModel[] model)
    {

        bool hasJar = false;
        // This local hides the countFreeTurn field, which holds the remaining free spins from the
        // server.
        int countFreeTurn = 0;
        int countLuckyCoffer = 0;
        int countHu = 0;
        for (int i = 0; i < model.Length; i++)
        {
            if (model[i].awardType == "jar")
            {
                hasJar = true;
                countHu += model[i].ratio;
            }
            else if (model[i].awardType == "free_turn")
            {
                countFreeTurn += model[i].ratio;
            }
            else if (model[i].awardType == "lucky_coffer")
            {
                countLuckyCoffer += model[i].ratio;
            }
        }
        // Pop-ups, free-spin notices and the lucky box prompt run only for a live spin, not a
        // replay.
        if (!replaying)
        {
            // Must be set before ShowOneLine ends, because it decides whether Refresh or the box
            // popup ends the round.
            hasOpenHopQua = countLuckyCoffer > 0;
            _showFreeTurnRemain();
            StartCoroutine(_showFreeTurn(countFreeTurn));
            _showNoHuAndLuckyCoffer(countHu, countLuckyCoffer);
        }

        showOneLineCoroutine = StartCoroutine(ShowOneLine(model));
      
    }




    /// <summary>
    /// Each winning line lights for 1 second after a 1.5 second pause; three wins take about 4.5
    /// seconds before all lines show together.
    /// </summary>
    public IEnumerator ShowOneLine(AwadsMyNhanModel[] model)
    {
        yield return new WaitForSeconds(1.5f);
        lblMoneyExchange.text = string.Empty;
        lightWinNode.transform.localScale = new Vector3(0, 0, 0);
        for (int i = 0; i < winLines.Length; i++)
        {
            showEachLine(false, i);
        }
        for (int i = 0; i < model.Length; i++)
        {
            AudioManager.Instance.PlaySound(AudioManager.SoundEfectCard.NUOIGA_ROW);
            // pot is 1-based; pot 1 lights winLines[0].
            showEachLine(true, model[i].pot - 1);
            yield return new WaitForSeconds(1);
            showEachLine(false, model[i].pot - 1);
            if (i == model.Length - 1)
            {
                // With lucky boxes, PopupMoHop.OpenCoffer calls ResetGame after the last box
                // instead.
                if (!hasOpenHopQua)
                {
                    StartCoroutine(Refresh());
                }
                showAllLine(model);

            }

        }
        // With no awards the loop never runs, so the round has to be ended here.
        if (model.Length == 0)
        {
            StartCoroutine(Refresh());
        }
    }

    private void showAllLine(AwadsMyNhanModel[] model)
    {
        AudioManager.Instance.PlaySound(AudioManager.SoundEfectCard.NUOIGA_ROW);
        for (int i = 0; i < model.Length; i++)
        {
            showEachLine(true, model[i].pot - 1);
        }
    }


    public void _showNoHuAndLuckyCoffer(int countJar, int countLuckyCoffer)
    {
        if (countJar > 0)
        {
            effectNoHuNode.active = true;
            lightNode.active = true;
            iTween.RotateBy(lightNode, iTween.Hash("z", 360, "time", 30, "looptype", iTween.LoopType.loop));
            ScaleUp();
        }
        StartCoroutine(_showLuckyCoffer(countLuckyCoffer));
    }

    /// <summary>
    /// ScaleUp and ScaleDown call each other through iTween oncomplete, making an endless pulse
    /// that stops only when the node is hidden.
    /// </summary>
    public void ScaleUp()
    {
        iTween.ScaleTo(effectNoHuNode, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0.9f), "time", 0.1f,
                    "oncomplete", "ScaleDown", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBack));
    }

    public void ScaleDown()
    {
        iTween.ScaleTo(effectNoHuNode, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.1f,
            "oncomplete", "ScaleUp", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeInBack));
    }

    public void _showFreeTurnRemain()
    {
        freeTurnNode.active = countFreeTurn > 0;
        freeTurnText.text = "BẠN CÒN " + countFreeTurn + " LƯỢT QUAY MIỄN PHÍ";
    }

    public IEnumerator _showFreeTurn(int countFreeTurn)
    {
        yield return new WaitForSeconds(0);
        if (countFreeTurn > 0)
        {
            bgMessage.active = true;
            txtAwardFreeTurn.gameObject.active = true;
            txtAwardFreeTurn.text = "Bạn nhận được " + countFreeTurn + " lượt quay miễn phí";
            yield return new WaitForSeconds(2);
            txtAwardFreeTurn.gameObject.active = false;
            bgMessage.active = false;
        }
    }

    public IEnumerator _showLuckyCoffer(int countLuckyCoffer)
    {
        yield return new WaitForSeconds(0);
        if (countLuckyCoffer > 0)
        {
            bgMessage.active = true;
            txtAwardLuckyCoffer.gameObject.active = true;
            txtAwardLuckyCoffer.text = "Bạn nhận được " + countLuckyCoffer + " hộp quà may mắn";
            yield return new WaitForSeconds(2);
            txtAwardLuckyCoffer.gameObject.active = false;
            bgMessage.active = false;
            if (hasOpenHopQua)
            {
                popupMoHop.gameObject.SetActive(true);
                popupMoHop.SetData(countLuckyCoffer);
            }
        }
    }
    public void HandUpdateChicken(Hashtable hashtable)
    {
        jars = new Hashtable();

        // Each server entry is keyed by bet level and holds per-currency jars; only the "IP" value
        // is kept.
        for (int i = 0; i < moneyPiBetList.Length; i++)
        {
            Hashtable tableItem = hashtable[moneyPiBetList[i]] as Hashtable;
            Hashtable currency = tableItem["currencies"] as Hashtable;
            jars[moneyPiBetList[i]] = currency["IP"];
        }

        ShowJar();
    }

    public void UpdateJar(JarUpdate jarUpdate)
    {
        if (jarUpdate.currency.Equals("IP") && jars != null)
        {
            string betting = jarUpdate.extraParams.betting.ToString();
            if (jars.ContainsKey(betting))
            {
                jars[betting] = jarUpdate.money;
            }
        }

        ShowJar();
    }

    public void ShowJar()
    {
        if (jars != null)
        {
            for (int i = 0; i < moneyPiBetList.Length; i++)
            {
                string key = moneyPiBetList[i];
                double jarMoney = 0;
                if (jars.ContainsKey(key))
                {
                    // Parses through ToString because the values come as untyped server objects.
                    jarMoney = double.Parse(jars[key].ToString());
                    txtJars[i].GetComponent<TextJumping>().updateText(jarMoney);
                }
            }
        }
    }

    public void ShowNumberCuaDat()
    {

        var numberCuaDat = GetSlostBet().Count;

        txtNumCuaDat.GetComponent<TextJumping>().updateText(numberCuaDat);
        txtTotalBet.GetComponent<TextJumping>().updateText(betting * numberCuaDat);

    }

    /// <summary>
    /// Line numbers come from the toggle object names, so each must be a number from 0 to 255.
    /// </summary>
    public List<byte> GetSlostBet()
    {
        List<byte> result = new List<byte>();
        foreach (var item in lstCuaDat)
        {
            if (item.isActive)
            {
                result.Add(byte.Parse(item.gameObject.name));
            }
        }
        return result;
    }

    public void ShowAwardInfo(ItemsInforMyNhanModel[] model)
    {
        for (int i = 0; i < model.Length; i++)
        {
            var find = lstWinSlostChip.Find(s => s.id == model[i].id);
            // Find returns default when nothing matches; the id check skips that case if
            // WinSlostchip is a struct.
            if (find.id == model[i].id)
            {
                find.SetDataMyNhan(model[i], currentSprt[find.id - 1]);
            }
        }
    }

    /// <summary>
    /// While auto-spin is on, the next spin starts at once and the buttons stay disabled.
    /// </summary>
    public void ResetGame()
    {
        dangQuay = false;
        if (!tuQuay)
        {
            btnChonDong.interactable = true;
            btnQuay.interactable = true;
        }
        else
        {
            OnClickStart();
        }
    }

    public void HandViewUpdateGame(UpdateGameNuoiGaModel model)
    {
        currency = model.currency;

        // If the betting is not in the list, gameType keeps its old value, 0 on first use.
        for (int i = 0; i < moneyPiBetList.Length; i++)
        {
            if (moneyPiBetList[i].Equals(model.betting.ToString()))
            {
                gameType = i;
                break;
            }
        }
        currentSprt = lstAllSprt[gameType];
        initDefaultItems();
        betting = model.betting;
        txtBetting.GetComponent<TextJumping>().updateText(model.betting);
        txtTotalBet.GetComponent<TextJumping>().updateText(model.betting * GetSlostBet().Count);
        UpdateUser();
    }

    public void HandOpentCoffer(OpentCofferMyNhanModel opentCofferMyNhanModel)
    {
        StartCoroutine(popupMoHop.OpenCoffer(opentCofferMyNhanModel, betting));
    }

    #endregion

    #region -- Item UI --

    private string[] moneyPiBetList = { "100", "1000", "10000" };

    void initDefaultItems()
    {
        // The 140 symbols are spread in turn over 5 columns, 28 per column, only on the first
        // call.
        if (lst_items.Count <= 0)
        {
            for (int i = 0; i < numItems; i++)
            {
                GameObject obj = Instantiate(itemPrefab, Vector3.zero, Quaternion.identity);
                Image item_sprite = obj.GetComponentInChildren<Image>();
                int randomValue = UnityEngine.Random.Range(0, numItemsType);
                item_sprite.sprite = currentSprt[randomValue];
                obj.transform.SetParent(cac_cot_items[i % numColumns].transform);
                obj.transform.localScale = new Vector3(1, 1, 1);
                item_sprite.SetNativeSize();

                lst_items.Add(item_sprite);
            }
        }
        else
        {
            // Later calls only change symbols 15 to 29.
            for (int i = 15; i < 30; i++)
            {
                int randomValue = UnityEngine.Random.Range(0, numItemsType);
                lst_items[i].sprite = currentSprt[randomValue];
            }
        }
    }

    public IEnumerator NewMatch()
    {
        yield return new WaitForSeconds(5);
        if (!dangQuay && tuQuay)
        {
            OnClickStart();
        }
    }

    #endregion

    #region -- CLick --

    public void AutoRotate()
    {
        if (!tuQuay)
        {
            tuQuay = true;
            txtTuQuay.text = "HỦY QUAY";
            if (!dangQuay)
            {
                OnClickStart();
            }
        }
        else
        {
            tuQuay = false;
            txtTuQuay.text = "TỰ QUAY";
        }
    }

    public void OnClickStart()
    {
        // Stops the line display from the last round so it cannot light lines over the new spin.
        if (showOneLineCoroutine != null) {
            StopCoroutine(showOneLineCoroutine);
        }
        effectNoHuNode.SetActive(false);
        lightNode.active = false;
        txtMoneyWin.text = "0";
        for (int i = 0; i < winLines.Length; i++)
        {
            showEachLine(false, i);
        }

        // With no lines chosen, auto-spin is also turned off so it does not loop on the error.
        if (GetSlostBet().Count <= 0)
        {
            UIManager.Instance.ShowMessage("Bạn phải chọn dòng cược trước khi quay.");
            tuQuay = false;
            txtTuQuay.text = "TỰ QUAY";
            btnQuay.interactable = true;
        }
        else
        {
            NetworkEngine.SendGamePlayExtensionRequest(new StartGPNuoiGaModel(betting, GetSlostBet().ToArray(), currency));
        }
    }

    private void showEachLine(bool show, int i)
    {
        winLines[i].transform.FindChild("Image").gameObject.SetActive(show);
        winLines[i].transform.FindChild("Line").gameObject.SetActive(show);
    }

    public void onClickCloseChonDong()
    {
        ShowNumberCuaDat();
    }

    public void OnclickSelectChan()
    {
        OnClickSlectAll(false);
        foreach (var item in lstCuaDat)
        {
            // Object names are parsed as line numbers, so the even/odd split follows the names.
            if (int.Parse(item.gameObject.name) % 2 == 0)
            {
                item.Select(true);
            }
        }
    }

    public void OnclickSelectLe()
    {
        OnClickSlectAll(false);
        foreach (var item in lstCuaDat)
        {
            if (int.Parse(item.gameObject.name) % 2 != 0)
            {
                item.Select(true);
            }
        }
    }

    public void OnClickSlectAll(bool active)
    {
        foreach (var item in lstCuaDat)
        {
            item.Select(active);
        }
    }

    public void OnClickShowBangThuong()
    {
        GamePlayMyNhanManager.Instance.RequestAwardType();
    }

    #endregion 

    #region -- Exit Game --

    public void onClickQuit()
    {
        GamePlayMyNhanManager.Instance.OnQuitRoomConfirm();
    }


    protected virtual void OnDialogConfirm(eDialogSureType type)
    {
        if (type == eDialogSureType.eQuitRoom)
        {
            GamePlayMyNhanManager.Instance.OnQuitRoom();
        }
        if (type == eDialogSureType.eQuit)
        {
            GameManager.Instance.LoadLevel(ESceneName.Login);
        }
    }

    protected virtual void OnDestroy()
    {
        ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm -= OnDialogConfirm;
        MVC.entrance.gate.Gate.instance.removeMediator(4);


        GamePlayMyNhanManager.Instance.ClearPlayersInGame();
    }
    #endregion
}
