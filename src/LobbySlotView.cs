/*
 * Drives the slot lobby screen. Awake registers the mediator and the dialog-confirm handler, Start
 * asks the server for betting tiers, and clicks join a room at the chosen tier. ShowBetting
 * overwrites the default tiers and the free-play stake with the server reply. OnDestroy undoes
 * both Awake registrations.
 */
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Requests;
using Sfs2X;

public class LobbySlotView : MonoBehaviour
{
    public Text[] txtBettings;
    public Text txtName;
    public Text txtMoney;
    /// <summary>
    /// Stake for free play in XU; it stays 0 until a XU entry with at least one value arrives.
    /// </summary>
    private long bettingChoiThu;

    /// <summary>
    /// Tiers used by onClickJoinRoom, indexed like txtBettings; Start seeds them with 100, 1000 and
    /// 10000 until the server sends its own.
    /// </summary>
    private long[] listBettings;
	// Use this for initialization
	void Awake ()
	{
        Utility.ChangeFrontInObject(gameObject);
        MVC.entrance.gate.Gate.instance.registerMediator(new LobbySlotMediator(this));
        ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm += OnDialogConfirm;
    }
	
    void Start()
    {
        UIManager.Instance.closeWaitting();
        NetworkEngine.SendExtentionRequest(new CommandRequest(CommandRequest.GetListBetting,
            Singleton<GameManager>.Instance.hallScenceSelect.gameId)); if (Singleton<GameManager>.Instance.userInfo.fullName.Trim() == string.Empty)
        {
            // A blank or whitespace-only fullName falls back to username.
            txtName.text = Singleton<GameManager>.Instance.userInfo.username;
        }
        else
        {
            txtName.text = Singleton<GameManager>.Instance.userInfo.fullName;
        }

        txtMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);

        listBettings = new long[] {100, 1000, 10000};
    }

	// Update is called once per frame
	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnQuit();
        }
	}

    public void UpdatPlayer()
    {
        txtMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);
    }

    public void ShowBetting(BettingTableModel bettingTableModel)
    {
        foreach (var model in bettingTableModel.result)
        {
            if (model.currency == ResultBettingTableModel.CurrencyIP)
            {
                // Values beyond the number of text fields are skipped. For example, with three
                // fields and values 500, 5000, 50000 and 500000, the first three are shown and
                // stored and 500000 is dropped.
                for (int i = 0; i < model.bettingValues.Length; i++)
                {
                    if (i < txtBettings.Length)
                    {
                        txtBettings[i].text = Utility.Convert.Chip(model.bettingValues[i]);
                        listBettings[i] = model.bettingValues[i];
                    }
                }
            }
            else if (model.currency == ResultBettingTableModel.CurrencyXU)
            {
                if (model.bettingValues != null && model.bettingValues.Length > 0)
                    bettingChoiThu = model.bettingValues[0];
            }
        }
    }

    public void onClickJoinRoom(int index)
    {
        // An index outside listBettings sends nothing; a join uses IP currency and GameManager's
        // isSolo flag.
        if (index < listBettings.Length)
            NetworkEngine.SendExtentionRequest(new SendJoinRoomBetting(Singleton<GameManager>.Instance.hallScenceSelect.gameId, listBettings[index], ResultBettingTableModel.CurrencyIP, Singleton<GameManager>.Instance.isSolo));
    }
    public void onClickJoinFreeRoom()
    {
        NetworkEngine.SendExtentionRequest(new SendJoinRoomBetting(Singleton<GameManager>.Instance.hallScenceSelect.gameId, bettingChoiThu, ResultBettingTableModel.CurrencyXU, Singleton<GameManager>.Instance.isSolo));
    }

    public void OnQuit()
    {
        NetworkEngine.SendMessage(new LeaveRoomRequest(Singleton<GameManager>.Instance.room));
        Singleton<GameManager>.Instance.LoadLevel(ESceneName.Hall);
    }
    void OnDialogConfirm(eDialogSureType type)
    {
        Utility.ShowDebugLog("Ok confirm type:" + type.ToString());
        // Accepting an invite defers to LobbyManager, which holds the room id and password from
        // the last INVITE response.
        if (type == eDialogSureType.eInvite)
        {
            ManagerSingleton<LobbyManager>.Instance.AccepInvite();
        }
    }

    private void OnDestroy()
    {
        MVC.entrance.gate.Gate.instance.removeMediator((uint)ViewPopupSlot.Lobby);
        // Removing the handler stops the dispatcher from calling into this destroyed view.
        ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm -= OnDialogConfirm;
    }
}
