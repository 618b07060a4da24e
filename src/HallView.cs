/*
 * Drives the lobby screen from the shared GameManager state. Awake registers a HallMediator with
 * the gate, requests the mini-game and room lists from the server when those caches are empty, or
 * else builds tiles and mini-game rooms from the cache. AnCacNut then hides the menu buttons and
 * sets the feature flags to true, and HienEF re-reads the lstEF code string two characters at a
 * time to show buttons, clear flags and refill lstOpenGameID. AddGame, ShowGame and ShowVongQuay
 * decide what is visible or requested from lstOpenGameID, so KhoiTaoLaiEF reruns the reset and
 * parse before them. Several methods run under rowLock while they change that shared state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

public class HallView : MonoBehaviour
{

	#region PARAMS

	public Button btnRecharge;
	public Button btnMail;
	public Button btnSelectServer;
	public Button btnQuit;
	public Button btnBonus;
	public Button btnEvent;
	public Button btnRank;
	public Button btnExchange;
	public Button btnBuddy;
	public Button btnFeedback;
	public Button btnSetting;
	public Button btnDaiLy;
	public Button btnHelp;
	public Button btnFanpage;
	public Button btnShowHideMenu;

	public GameObject gridParent;
	public GameObject slotParent;
	public GameObject img_notification_mail;
	public GameObject hallItem;
	public GameObject slotItem;
	public GameObject btnChonMiniGame;

	public GameObject anchorTop;
	public GameObject anchorBot;
	public GameObject anchorLeft;
	public GameObject anchorRight;
	public GameObject menuHide;
	public GameObject buttonNormalGame,buttonSlotGame;
	public UserInfoView userInfo;
	public Banner banner;

	/// <summary>
	/// True after ShowDragMenu and false after HideDragMenu; ShowHideButton picks the next
	/// animation from it.
	/// </summary>
	bool isHideMenu;
	/// <summary>
	/// Set once the room-creation request for mini-game 9 is sent, so ShowVongQuay does not send it
	/// again while this view exists.
	/// </summary>
	private bool isCreateVongQuay;

	public Sprite oldBackground;
	public Image imgNameGame;
	public Image imgBackGround;

	/// <summary>
	/// Tiles keyed by game ID; Dictionary.Add throws on a repeated key, so AddGame must get each
	/// game ID at most once per view.
	/// </summary>
	private IDictionary<int, HallItem> lstGame = new Dictionary<int, HallItem>();

	/// <summary>
	/// Cached "Button" child of the shared BtnChonGame object, shown or hidden by ShowBtMiniGame.
	/// </summary>
	private GameObject btnMini;

    /// <summary>
    /// Lock object taken by AnCacNut, ShowBtMiniGame, GetNewEvent, ShowVongQuay and HienEF.
    /// </summary>
    private object rowLock = new object();

    #endregion

    #region UNITY

    void Awake()
	{
		// With no code string stored yet, a built-in one is used so HienEF has something to parse.
		if (Singleton<GameManager>.Instance.lstEF.Equals(string.Empty))
		{
			Singleton<GameManager>.Instance.lstEF = "cdnc21cn18html130614nt01160704ctqtbbttcmphix031508wdsk1905hi02he231209";
		}

		Utility.ChangeFrontInObject(gameObject);

		MVC.entrance.gate.Gate.instance.registerMediator(new HallMediator(this));

		// An empty mini-game list is asked for with command 18; a cached list lets ShowVongQuay
		// act at once.
		if(Singleton<GameManager>.Instance.lstMiniGame.Count == 0)
		{
			NetworkEngine.SendExtentionRequest(new CommandRequest(18));
		}
		else
		{
			ShowVongQuay();
		}
        // An empty room list is asked for with command 1; otherwise one tile is built per cached
        // room.
        if (Singleton<GameManager>.Instance.hallRooms.Count == 0)
        {
            NetworkEngine.SendExtentionRequest(new CommandRequest(1));
        
        }
        else
        {
            foreach (HallRoomModel model in Singleton<GameManager>.Instance.hallRooms)
            {
                AddGame(model);
             
            }

        }
		
		// The reset must come before the parse, since HienEF only turns buttons on and clears
		// flags, and ShowBtMiniGame reads the ammg flag that HienEF sets.
		AnCacNut();
		HienEF();
		ShowBtMiniGame();

	}

	/// <summary>
	/// Coroutine that redoes the whole setup; the zero-second wait suspends it once, so the parse
	/// and the showing run in a later step than the reset.
	/// </summary>
	public IEnumerator KhoiTaoLaiEF()
	{
		AnCacNut();
		yield return new WaitForSeconds(0f);
		HienEF();
		ShowGame();
		ShowBtMiniGame();
		ShowVongQuay();

	}

	/// <summary>
	/// Each tile is active only when its ID is in lstOpenGameID. An active slot tile turns
	/// buttonSlotGame on, but this loop does not turn it off. Example: a tile whose ID is open but
	/// not an EGame value, with an empty webview_url and isSolo false, is shown and then hidden
	/// again by the second check.
	/// </summary>
	void ShowGame()
	{
		foreach (int key in lstGame.Keys)
		{
			HallItem hallItem = lstGame[key];
			hallItem.gameObject.SetActive(Singleton<GameManager>.Instance.lstOpenGameID.Contains(key));
			if (Enum.IsDefined(typeof(ESlotGame), key) && hallItem.gameObject.activeSelf)
			{
				buttonSlotGame.SetActive(hallItem.gameObject.activeSelf);
			}
			if (Enum.IsDefined(typeof(EGame), key)==false && string.IsNullOrEmpty(hallItem.roomInfo.webview_url) && hallItem.isSolo == false)
			{
				hallItem.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Sets all fourteen feature flags to true and hides the parent objects of twelve menu buttons;
	/// btnQuit, btnHelp and btnShowHideMenu are left as they are. HienEF later clears flags and
	/// re-shows buttons per code.
	/// </summary>
	void AnCacNut()
	{
        lock (rowLock)
        {
            Singleton<GameManager>.Instance.adps = true;
            Singleton<GameManager>.Instance.arms = true;
            Singleton<GameManager>.Instance.adt = true;
            Singleton<GameManager>.Instance.at = true;
            Singleton<GameManager>.Instance.aitx = true;
            Singleton<GameManager>.Instance.ammg = true;
            Singleton<GameManager>.Instance.agc = true;
            Singleton<GameManager>.Instance.asoi = true;
            Singleton<GameManager>.Instance.alm = true;
            Singleton<GameManager>.Instance.ahe = true;
            Singleton<GameManager>.Instance.adc = true;
            Singleton<GameManager>.Instance.adi = true;
            Singleton<GameManager>.Instance.ads = true;
            Singleton<GameManager>.Instance.afb = true;

            btnRecharge.transform.parent.gameObject.SetActive(false);
            btnMail.transform.parent.gameObject.SetActive(false);
            btnEvent.transform.parent.gameObject.SetActive(false);
            btnFeedback.transform.parent.gameObject.SetActive(false);
            btnBuddy.transform.parent.gameObject.SetActive(false);
            btnBonus.transform.parent.gameObject.SetActive(false);
            btnSelectServer.transform.parent.gameObject.SetActive(false);
            btnSetting.transform.parent.gameObject.SetActive(false);
            btnRank.transform.parent.gameObject.SetActive(false);
            btnExchange.transform.parent.gameObject.SetActive(false);
            btnDaiLy.transform.parent.gameObject.SetActive(false);
            btnFanpage.transform.parent.gameObject.SetActive(false);
        }
        

		
	}

	/// <summary>
	/// Looks for a scene object named BtnChonGame and only creates one from the prefab when none
	/// exists, naming it so later calls reuse the same object.
	/// </summary>
	void ShowBtMiniGame()
	{
        lock (rowLock) { 
		   
            GameObject objBtChonGame = GameObject.Find("BtnChonGame");
            GameObject go = null;
            if (objBtChonGame == null)
            {
                go = Instantiate(btnChonMiniGame);
                go.name = "BtnChonGame";
            }
            
            // The child is looked up once and cached; later calls only toggle it.
            if (btnMini == null)
            {
                if (go != null)
                {
                    btnMini = go.transform.FindChild("Button").gameObject;
                }
                else
                {
                    btnMini = objBtChonGame.transform.FindChild("Button").gameObject;
                }
            }
            // The button is hidden while ammg is true and shown once HienEF has cleared it through
            // the "cn" code.
            if (Singleton<GameManager>.Instance.ammg)
            {
                if (btnMini != null)
                {
                    btnMini.SetActive(false);
                }
            }
            else
            {
                if (btnMini != null)
                {
                    btnMini.SetActive(true);
                }

            }
            
        }
    }

	/// <summary>
	/// Fetches new events only when the "he" code has cleared ahe and no event reply has yet been
	/// received.
	/// </summary>
	private void GetNewEvent()
	{
        lock (rowLock)
        {
            if (!Singleton<GameManager>.Instance.ahe && !Singleton<GameManager>.Instance.isReceiveEvent)
            {
                ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_NEW_EVENT, null, delegate (bool isDone, WWW response, IDictionary json)
                {
                    if (isDone)
                    {
                        // Marks the reply received so later calls skip the request; the event
                        // window opens only when the reply has a DATA entry.
                        Singleton<GameManager>.Instance.isReceiveEvent = true;
                        if (json.Contains(ServerWeb.DATA))
                        {
                            UIManager.Instance.openWindow("ui_event");
                        }
                    }
                });
            }
        }
       
	}

	/// <summary>
	/// Acts only while fromLogin is set, which OnDestroy clears. For each cached mini-game, game 9
	/// gets a room-creation request when it is open, not a daemon room, its window is absent and no
	/// request was sent yet; game 7 gets command 2 whenever it is open and its window is absent,
	/// with no flag, so each call without that window sends it again.
	/// </summary>
	public void ShowVongQuay()
	{

        lock (rowLock) { 
		
            if (Singleton<GameManager>.Instance.fromLogin)
            {
                for (int i = 0; i < Singleton<GameManager>.Instance.lstMiniGame.Count; i++)
                {
                    if (Singleton<GameManager>.Instance.lstMiniGame[i].gameId == 9 && Singleton<GameManager>.Instance.lstOpenGameID.Contains(9))
                    {
                        if (!Singleton<GameManager>.Instance.lstMiniGame[i].isDaemonRoom)
                        {
                            GameObject go = GameObject.Find("ui_MiniGame_VongQuay");
                            if (go == null && !isCreateVongQuay)
                            {
                                isCreateVongQuay = true;
                                NetworkEngine.SendExtentionRequest(new CreatNuoiGaRoomRequest(Singleton<GameManager>.Instance.lstMiniGame[i].gameId));
                            }
                        }
                    }
                    else if (Singleton<GameManager>.Instance.lstMiniGame[i].gameId == 7 && Singleton<GameManager>.Instance.lstOpenGameID.Contains(7))
                    {
                        
                        GameObject go = GameObject.Find("ui_MiniGame_TaiXiu");
                        if (go == null)
                        {
                            NetworkEngine.SendExtentionRequest(new CommandRequest(2, Singleton<GameManager>.Instance.lstMiniGame[i].gameId));
                        }

                    }
                }

            }
        }
	}

	/// <summary>
	/// Clears fromLogin so a later hall instance does not auto-request mini-game rooms; the null
	/// check covers a GameManager already gone.
	/// </summary>
	void OnDestroy()
	{
		if (Singleton<GameManager>.Instance != null)
		{
			Singleton<GameManager>.Instance.fromLogin = false;
		}
		MVC.entrance.gate.Gate.instance.removeMediator(2);
		// Matches the subscription made in Start.
		ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm -= OnConfirmMessage;
	}

	#endregion

	#region Init

	/// <summary>
	/// Wires the button handlers; btnShowHideMenu is not wired here.
	/// </summary>
	void Start()
	{
		btnFanpage.onClick.AddListener(() => { OpenFanpage(); });
		btnBonus.onClick.AddListener(() => { OnBonus(); });
		btnBuddy.onClick.AddListener(() => { OnBuddy(); });
		btnEvent.onClick.AddListener(() => { OnEvent(); });
		btnExchange.onClick.AddListener(() => { OnExchange(); });
		btnFeedback.onClick.AddListener(() => { OnFeedback(); });
		btnMail.onClick.AddListener(() => { OnMail(); });
		btnQuit.onClick.AddListener(() => { OnQuit(); });
		btnRank.onClick.AddListener(() => { OnRank(); });
		btnRecharge.onClick.AddListener(() => { OnRecharge(); });
		btnSelectServer.onClick.AddListener(() => { OnSelectServer(); });
		btnSetting.onClick.AddListener(() => { OnSetting(); });
		btnDaiLy.onClick.AddListener(() => { OnShowDaiLy(); });
		btnHelp.onClick.AddListener(() => { OnShowHelp(); });
		
		ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm += OnConfirmMessage;
		// Sends gate notification 22 about 0.3 seconds after Start.
		StartCoroutine(DelayCallFuntion());
	}

	IEnumerator DelayCallFuntion()
	{
		yield return new WaitForSeconds(0.3f);
		MVC.entrance.gate.Gate.instance.sendNotification(22);
	}


	void Update()
	{
		// Escape asks for confirmation; OnConfirmMessage quits only when the eQuit type comes
		// back.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			UIManager.Instance.ShowConfirm(eDialogSureType.eQuit, "Bạn có muốn thoát khỏi game?");
		}	
	}

	public void ShowHideButton()
	{
		if (isHideMenu)
		{
			HideDragMenu();
			
		}
		else
		{
			ShowDragMenu();
			
		}
	}

	private void OnRecharge()
	{
		UIManager.Instance.openWindow("ui_recharge");
	}

	private void OnMail()
	{
		UIManager.Instance.openWindow("ui_mail");
	}

	/// <summary>
	/// Counts a mail as new when isRead is false or the key is absent. Example: entries
	/// {isRead:true}, {isRead:false} and {} give a count of 2, shown as "2" on the badge; a count
	/// of 0 hides the badge.
	/// </summary>
	public void ShowNotificationNewMail()
	{
		#region Xử lý các nút ẩn hiện trên Sảnh
		if (Singleton<GameManager>.Instance.userInfo != null)
		{
			string resultMail = string.Empty;
			ArrayList arrMailInfos = ((ArrayList)JSON.JsonDecode(resultMail));
			if (arrMailInfos != null)
			{
				int countMailNew = 0;
				foreach (Hashtable arrMailInfo in arrMailInfos)
				{
					if (arrMailInfo.Contains("isRead"))
					{
						if (((bool)arrMailInfo["isRead"]))
						{
						}
						else
						{
							countMailNew += 1;
						}
					}
					else
					{
						countMailNew += 1;
						continue;
					}
				}

				if (countMailNew > 0)
				{
					img_notification_mail.SetActive(true);
					img_notification_mail.transform.Find("Text").GetComponent<Text>().text =
						countMailNew + string.Empty;
				}
				else
				{
					img_notification_mail.SetActive(false);
				}
			}
		}
		
		#endregion
	}

	private void OnSelectServer()
	{
		UIManager.Instance.openWindow("ui_server_list");
	}

	private void OnQuit()
	{
		MVC.entrance.gate.Gate.instance.sendNotification(6);
	}

	private void OnBonus()
	{
		UIManager.Instance.openWindow("ui_invite_friend");
	}

	private void OnEvent()
	{
		UIManager.Instance.openWindow("ui_event");
	}

	private void OnRank()
	{
		UIManager.Instance.openWindow("ui_top");
	}

	private void OnExchange()
	{
		UIManager.Instance.openWindow("ui_exchange");
	}

	private void OnBuddy()
	{
		UIManager.Instance.openWindow("ui_buddy");
	}

	private void OnFeedback()
	{
		UIManager.Instance.openWindow("ui_help");
	}

	private void OnSetting()
	{
		UIManager.Instance.openWindow("ui_setting");
	}

	private void OnShowDaiLy()
	{
		UIManager.Instance.openWindow("ui_daily");
	}

	private void OnShowHelp()
	{
		UIManager.Instance.openWindow("ui_help");
	}

	#endregion

	#region FORK

	/// <summary>
	/// HienEF shows this button only when fb_page is not empty.
	/// </summary>
	private void OpenFanpage()
	{
		Application.OpenURL(Singleton<GameManager>.Instance.contact.fb_page);
	}
	/// <summary>
	/// Slot IDs are checked first, so an ID in both ESlotGame and ENormalGame becomes a slot tile;
	/// an ID in neither builds nothing. The template is turned on only for cloning and off again,
	/// and the clone stays inactive until its ID is found in lstOpenGameID.
	/// </summary>
	public void AddGame(HallRoomModel model)
	{
		GameObject go = null;
		HallItem hall_item = null;
		if (Enum.IsDefined(typeof(ESlotGame), model.gameId))
		{
			slotItem.SetActive(true);
			go = Instantiate(slotItem);
			hall_item = go.GetComponent<HallItem>();
			hall_item.SetData(model);
			hall_item.gameObject.GetComponent<Button>().onClick.AddListener(() => { hall_item.OnJoinRoom(); });
			// SetParent keeps the world transform by default, so the scale is set back to 1
			// afterwards.
			go.transform.SetParent(slotParent.transform);
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			// Slot tiles also request their jackpot values for this game ID.
			go.GetComponent<SlotItem>().LoadJar(model.gameId);
			go.SetActive(false);
			lstGame.Add(model.gameId, hall_item);
			slotItem.SetActive(false);
		}
		else if (Enum.IsDefined(typeof(ENormalGame), model.gameId))
		{
			hallItem.SetActive(true);
			go = Instantiate(hallItem);
			hall_item = go.GetComponent<HallItem>();
			hall_item.SetData(model);
			hall_item.gameObject.GetComponent<Button>().onClick.AddListener(() => { hall_item.OnJoinRoom(); });
			go.transform.SetParent(gridParent.transform);
			go.transform.localScale = new Vector3(1f, 1f, 1f);
			go.SetActive(false);
			lstGame.Add(model.gameId, hall_item);
			hallItem.SetActive(false);
		}

		if (go != null)
		{
			foreach (int id in Singleton<GameManager>.Instance.lstOpenGameID)
			{
				if (id.Equals(model.gameId))
				{
					if (Enum.IsDefined(typeof(ESlotGame), model.gameId))
					{
						buttonSlotGame.SetActive(true);
					}
					go.SetActive(true);
					break;
				}
			}
			// Same rule as in ShowGame: a tile that is not an EGame, has no webview_url and is not
			// solo stays hidden even when its ID is open.
			if (Enum.IsDefined(typeof(EGame), model.gameId) == false && string.IsNullOrEmpty(model.webview_url) && hall_item.isSolo == false)
			{
				go.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The arrays are sized anew when a list of another length arrives.
	/// </summary>
	public void AddBanner(ArrayList array)
	{
		if (array != null)
		{
			int count = 0;
			// Arrays of the same length are reused and their entries overwritten in order. Every
			// item must hold image_url and target_url, since a missing key gives null and ToString
			// then throws.
			if (Singleton<GameManager>.Instance.banner.images == null || Singleton<GameManager>.Instance.banner.images.Length != array.Count)
			{
				Singleton<GameManager>.Instance.banner.images = new string[array.Count];
				Singleton<GameManager>.Instance.banner.urls = new string[array.Count];
			}
			foreach (Hashtable item in array)
			{

				Singleton<GameManager>.Instance.banner.images[count] = item["image_url"].ToString();
				Singleton<GameManager>.Instance.banner.urls[count] = item["target_url"].ToString();
				count++;
			}
		}
	}

	public void ShowDragMenu()
	{
		// Scales menuHide to full height over one second, moves the toggle button to local y -181
		// and turns it 180 degrees; HideDragMenu undoes this with height 0 and y -1.
		iTween.ScaleTo(menuHide, iTween.Hash("y", 1, "time", 1));
		iTween.MoveTo(btnShowHideMenu.gameObject, iTween.Hash("y", -181, "time", 1, "islocal", true));
		isHideMenu = true;
		btnShowHideMenu.transform.eulerAngles = new Vector3(0, 0, -180);
	}

	public void HideDragMenu()
	{
		iTween.ScaleTo(menuHide, iTween.Hash("y", 0, "time", 1));
		iTween.MoveTo(btnShowHideMenu.gameObject, iTween.Hash("y", -1, "time", 1, "islocal", true));
		isHideMenu = false;
		btnShowHideMenu.transform.eulerAngles = new Vector3(0, 0, 0);
	}

	private void OnConfirmMessage(eDialogSureType type)
	{
		if (type == eDialogSureType.eQuit)
		{
			Application.Quit();
		}
	}

	public void UpdateMoney()
	{
		// Needs GameManager.userInfo set; both amounts go through the same Chip formatting.
		userInfo.txtMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);
		userInfo.txtXu.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.xu);
	}

	/// <summary>
	/// Rebuilds lstOpenGameID from lstEF read in two-character chunks. A numeric chunk above zero
	/// is added once, so "00" and repeats are skipped. Any other chunk shows a button or clears a
	/// flag, and unknown chunks are ignored. Example: "07nt" adds 7, shows the recharge button and
	/// clears adps. An odd-length string makes the last Substring throw, and the catch passes that
	/// on.
	/// </summary>
	private void HienEF()
	{
        lock (rowLock) { 

		
            try
            {
                // Cleared first so only the IDs in the current string stay open.
                Singleton<GameManager>.Instance.lstOpenGameID.Clear();
                for (int i = 0; i < Singleton<GameManager>.Instance.lstEF.Length; i += 2)
                {
                    string type = Singleton<GameManager>.Instance.lstEF.Substring(i, 2);
                    int value;
                    if (Int32.TryParse(type, out value))
                    {
                        if (value > 0 && !Singleton<GameManager>.Instance.lstOpenGameID.Contains(value))
                        {
                            Singleton<GameManager>.Instance.lstOpenGameID.Add(value);
                        }
                    }
                    else
                    {
                        switch (type)
                        {
                            case "nt":
                                btnRecharge.transform.parent.gameObject.SetActive(true);
                                Singleton<GameManager>.Instance.adps = false;
                                break;
                            case "ht":
                                btnMail.transform.parent.gameObject.SetActive(true);
                                break;

                            case "sk":
                                btnEvent.transform.parent.gameObject.SetActive(true);
                                break;

                            case "ph":
                                btnFeedback.transform.parent.gameObject.SetActive(true);
                                break;

                            case "bb":
                                btnBuddy.transform.parent.gameObject.SetActive(true);
                                break;

                            case "mb":
                                // The fanpage button appears with "mb" only when a fanpage address
                                // is set.
                                btnBonus.transform.parent.gameObject.SetActive(true);
                                if (!string.IsNullOrEmpty(Singleton<GameManager>.Instance.contact.fb_page))
                                {
                                    btnFanpage.transform.parent.gameObject.SetActive(true);
                                }
                                break;

                            case "nc":
                                Singleton<GameManager>.Instance.arms = false;
                                break;

                            case "cm":
                                btnSelectServer.transform.parent.gameObject.SetActive(true);
                                break;

                            case "cd":
                                btnSetting.transform.parent.gameObject.SetActive(true);
                                break;

                            case "ct":
                                btnRank.transform.parent.gameObject.SetActive(true);
                                break;

                            case "dt":
                                btnExchange.transform.parent.gameObject.SetActive(true);
                                Singleton<GameManager>.Instance.adt = false;
                                break;

                            case "tt":
                                btnDaiLy.transform.parent.gameObject.SetActive(true);
                                Singleton<GameManager>.Instance.at = false;
                                break;

                            case "ix":
                                Singleton<GameManager>.Instance.aitx = false;
                                break;

                            case "cn":
                                Singleton<GameManager>.Instance.ammg = false;
                                break;

                            case "qt":
                                Singleton<GameManager>.Instance.agc = false;
                                break;

                            case "hi":
                                Singleton<GameManager>.Instance.asoi = false;
                                break;
                            case "wd":
                                // Unlike the other codes, this one sets its flag to true.
                                Singleton<GameManager>.Instance.isShowW = true;
                                break;
                            case "lm":
                                Singleton<GameManager>.Instance.alm = false;
                                break;
                            case "he":
                                Singleton<GameManager>.Instance.ahe = false;
                                break;

                            case "nr":
                                Singleton<GameManager>.Instance.adc = false;
                                break;

                            case "ni":
                                Singleton<GameManager>.Instance.adi = false;
                                break;

                            case "ns":
                                Singleton<GameManager>.Instance.ads = false;
                                break;
                        }
                    }
                }
                // Called after the parse so ahe already reflects any "he" code.
                GetNewEvent();
            }
            catch (Exception)
            {
                throw;
            }


        }
    }
	#endregion

}
