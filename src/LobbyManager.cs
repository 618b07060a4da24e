/*
 * Handles lobby-side server traffic and lobby actions. OnEventHandler turns SmartFoxServer events
 * into popups or Gate notifications: public chat, join errors, and extension responses keyed by a
 * command byte. The remaining methods send requests built from GameManager's selected hall game or
 * load scenes. An INVITE response stores a room id and password in the two fields. A later
 * AccepInvite, triggered by confirming the invite dialog, rebroadcasts them as JOIN_ROOM, and
 * LobbyMediator turns that back into an OnJoinRoom request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using Newtonsoft.Json.Linq;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

public class LobbyManager : ManagerSingleton<LobbyManager>, IRoom
{
    /// <summary>
    /// Set only by the INVITE response and read by AccepInvite; before any invite arrives they keep
    /// their defaults of 0 and null.
    /// </summary>
    int IdRoomInvite;
    string passInvite;
    public List<IPlayer> playersInRoom
    {
        get
        {
            // Always returns null, so callers of this IRoom member must handle a null list.
            return null;
        }
    }
    public void Dispose()
    {
    }
    public void OnEventHandler(BaseEvent evt)
    {
        if (evt.Type == SFSEvent.PUBLIC_MESSAGE)
        {
            // The sender name and text are packed as a string array. LobbyMediator reads it back
            // as object[], which works because C# array covariance lets a string[] be cast to
            // object[].
            User sender = (User)evt.Params["sender"];
            string message = (string)evt.Params["message"];
            string[] strmessage = new string[2] { sender.Name, message };
            Gate.instance.sendNotification(notify.UPDATE_SHOW_CHAT, strmessage);
        }
        else if (evt.Type == SFSEvent.ROOM_JOIN_ERROR)
        {
            string message = (string)evt.Params[Fields.SFSItem.MESSAGE];

            // An empty or missing message produces no popup.
            if (!string.IsNullOrEmpty(message))
            {
                UIManager.Instance.ShowMessage(message);
            }
        }
        else if (evt.Type == SFSEvent.EXTENSION_RESPONSE)
        {
            SFSObject responseParams = (SFSObject)evt.Params["params"];

            Utility.ShowDebugLog(SFSDataModelFactory.GetSfsObjectString(responseParams));

            // Responses without a command key are only logged.
            if (responseParams.ContainsKey("command"))
            {
                byte command = responseParams.GetByte("command");
                switch (command)
                {
                    case CommandResponse.AddDiamond:
                        if (responseParams.ContainsKey("message"))
                        {
                            UIManager.Instance.ShowMessage(responseParams.GetUtfString("message"));
                            // RESPONSE_REFUSE_JOIN_ROOM makes LobbyMediator call
                            // view.CloseLoading.
                            Gate.instance.sendNotification(notify.RESPONSE_REFUSE_JOIN_ROOM);
                        }
                        break;
                    case CommandResponse.UPDATE_BETTING:
                        {
                            BettingTableModel model = SFSDataModelFactory.CreateDataModel<BettingTableModel>(responseParams);
                            Gate.instance.sendNotification(notify.UPDATE_BETTING, model);
                            break;
                        }
                    case CommandResponse.BUT_INGAME:
                        // Only a result of 0 is acted on; any other result is ignored here.
                        if (responseParams.GetInt("result") == 0)
                        {
                            UIManager.Instance.ShowMessage(responseParams.GetUtfString("message"));
                            Gate.instance.sendNotification(notify.RESPONSE_REFUSE_JOIN_ROOM);
                        }
                        break;
                    case CommandResponse.INVITE:
                        {
                            // The room id and password are kept for AccepInvite, which
                            // LobbySlotView calls when an eInvite dialog is confirmed. A newer
                            // INVITE overwrites the previous pair.
                            UIManager.Instance.ShowConfirm(eDialogSureType.eInvite, responseParams.GetUtfString("message"));
                            IdRoomInvite = responseParams.GetInt("roomId");
                            passInvite = responseParams.GetUtfString("pass");
                        }
                        break;
                    case CommandResponse.RUNNING_MESSAGE:
                        {
                            // displayType picks the presentation. LONG_TIME becomes a
                            // RUNNING_MESSAGE notification, SHORT_TIME becomes a plain popup, and
                            // RUNNING_MESSAGE_TOP_BIG_BUTTON_DIALOG becomes a JSON payload stored
                            // on GameManager; other values do nothing.
                            if (responseParams.GetByte("displayType") == (byte)eDisplayMessageType.LONG_TIME)
                            {
                                RunningMessageModel model = new RunningMessageModel();
                                model.content = responseParams.GetUtfString("content");
                                model.target = responseParams.GetUtfString("target");
                                model.targetId = responseParams.GetUtfString("targetId");
                                model.number = responseParams.GetInt("times");
                                model.isIngame = responseParams.GetBool("isIngame");
                                // A long-time message with empty content is dropped rather than
                                // broadcast.
                                if (!string.IsNullOrEmpty(model.content))
                                {
                                    Gate.instance.sendNotification(notify.RUNNING_MESSAGE, model);
                                }
                            }
                            else if (responseParams.GetByte("displayType") == (byte)eDisplayMessageType.SHORT_TIME)
                            {
                                UIManager.Instance.ShowMessage(responseParams.GetUtfString("content"));
                            }
                            else if (responseParams.GetByte("displayType") == (byte)eDisplayMessageType.RUNNING_MESSAGE_TOP_BIG_BUTTON_DIALOG)
                            {
                                // content is parsed as a JSON object. ch and tn are read
                                // unconditionally, while wb is optional thanks to the
                                // null-conditional; when wb is present, its label and url fill
                                // btnWN and btnWU.
                                var obj = JObject.Parse(responseParams.GetUtfString("content"));
                                string ch = obj["ch"].ToString();

                                string tn = obj["tn"].ToString();
                                var btw = obj["wb"]?.ToObject<Hashtable>();
                                if (btw != null)
                                {
                                    Singleton<GameManager>.Instance.btnWN = btw["label"].ToString();
                                    Singleton<GameManager>.Instance.btnWU = btw["url"].ToString();
                                }
                                
                                // lstEF is replaced with tn only when CheckSum accepts the ch and
                                // tn pair; otherwise the previous value stays.
                                if (Utility.Convert.CheckSum(ch, tn))
                                {
                                    Singleton<GameManager>.Instance.lstEF = tn;
                                }
                            }
                            break;
                        }
                }
            }
        }
    }
    public void AccepInvite()
    {
        // This is sent as object[] { int, string }. LobbyMediator unboxes index 0 as int and index
        // 1 as string, so the order and the types must stay as they are.
        Gate.instance.sendNotification(notify.JOIN_ROOM, new object[] { IdRoomInvite, passInvite });
    }
    public void GetConFigCreateTable()
    {
        NetworkEngine.SendExtentionRequest(new CommandRequest(CommandRequest.GetConfig,
            Singleton<GameManager>.Instance.hallScenceSelect.gameId));
    }

    public void GetListTab()
    {
        NetworkEngine.SendExtentionRequest(new CommandRequest(CommandRequest.GetListBetting,
            Singleton<GameManager>.Instance.hallScenceSelect.gameId));
    }

    public void OnJoinRoom(int roomId, string pass)
    {
        NetworkEngine.SendExtentionRequest(new SendJoinRoom(Singleton<GameManager>.Instance.hallScenceSelect.gameId,
            roomId, pass));
    }

    public void OnExitLobby()
    {
        NetworkEngine.SendMessage(new LeaveRoomRequest(Singleton<GameManager>.Instance.room));

        Singleton<GameManager>.Instance.LoadLevel(ESceneName.Hall);
        UIManager.Instance.closeWindow(ViewName.CHAT_MESSAGE_UI, true);
    }
    public void OnJoinZoom(Room room)
    {
        UIManager.Instance.closeWaitting();
        // Enum.Parse maps the selected hall's scene string to an ESceneName member by name, and
        // throws ArgumentException when the string names no member.
        Singleton<GameManager>.Instance.LoadLevel((ESceneName)Enum.Parse(typeof(ESceneName), Singleton<GameManager>.Instance.hallScenceSelect.scene));
    }

    public void OnQuickGame()
    {
        NetworkEngine.SendExtentionRequest(new QuickGameRequest());
    }
    public void CreateRoom(int _id, string _name, string _pass, long _bet, int _maxPlayers, byte _kieuChoi)
    {
        NetworkEngine.SendExtentionRequest(new CreateRoomRequest(_id, _name, _pass, _bet, _maxPlayers, _kieuChoi));
    }
}
