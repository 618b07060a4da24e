/*
 * Client-side service for the MyNhan room: it maps server extension command bytes to handler
 * methods, turns each incoming SFSObject into a data model and republishes it through the MVC Gate
 * as a notification, which GamePlayMyNhanMediator routes to the view. Outgoing actions such as
 * starting a bet, requesting award types and opening a coffer go out as extension requests through
 * NetworkEngine. Jar values and the top list are fetched over HTTP through ServerWeb callbacks
 * instead. Every registered handler ends by clearing currentCommand. Being kicked, leaving, or
 * joining a room outside the accepted group ids can send the client to the lobby and reset the
 * static singleton.
 */
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Major Slot service
/// </summary>
public class GamePlayMyNhanManager : GamePlayBase<GamePlayMyNhanManager>, IDisposable, IRoom
{
    /// <summary>
    /// Explicit interface implementation, so code holding this object as IRoom reads the inherited
    /// playersInRoom list through this property.
    /// </summary>
    List<IPlayer> IRoom.playersInRoom
    {
        get
        {
            return this.playersInRoom;
        }
    }

    public List<string[]> results;
    /// <summary>
    /// Holds the ranking list from the last successful GetTop response, which is also passed to the
    /// top window's init.
    /// </summary>
    public System.Collections.ArrayList BXH;

    static CallBackResponse arl = null;

    /// <summary>
    /// Constructor
    /// </summary>
    public GamePlayMyNhanManager()
    {
        this.results = new List<string[]>();
        
    }

    /// <summary>
    /// Register Extension Command to notification when command response (register first before join room)
    /// </summary>
    public override void RegisterCommandHandler()
    {
        // Handlers in this table receive the raw SFSObject payload. OnTurn then fans out further
        // to ReceiveBet, ReceiveOpentCoffer and UpdateAward according to its "action" byte.
        registerCommandProcess.Add((byte)ServerCommand.SMGW_MESSAGE_WARNING, OnMessageWarning);
        registerCommandProcess.Add((byte)ServerCommand.S_MYNHAN_UPDATE_GAME, OnUpdateGame);
        registerCommandProcess.Add((byte)ServerCommand.SMGH_ACTION_TURN_SLOT, OnTurn);
        registerCommandProcess.Add((byte)ServerCommand.S_MYNHAN_FINISH, OnFinish);
        registerCommandProcess.Add((byte)ServerCommand.SMGL_LOBBY_KICK_USER, OnKichUser);
        registerCommandProcess.Add((byte)ServerCommand.PDA_UPDATE_JAR_MYNHAN, UpdateJar);
        registerCommandProcess.Add((byte)ServerCommand.UPDATE_NEW_MATCH, StartNewMatch);
    }

    /// <summary>
    /// Override refresh game info
    /// </summary>
    /// <param name="model">Model.</param>
    public override void OnRefreshGame(SFSObject model)
    {
        // A refresh carries nothing for this manager to apply, so clearing currentCommand is its
        // whole response.
        currentCommand = null;
    }

    public void OnKichUser(SFSObject sfsObj)
    {
        UIManager.Instance.ShowMessage(sfsObj.GetUtfString("msg"));
        // The kick message is shown on every client. Only the client whose username matches leaves
        // the room, and the others just close the player info window.
        if (sfsObj.GetUtfString("userName") == GameManager.Instance.userInfo.username)
        {
            OnQuitRoom();
        }
        else
        {
            UIManager.Instance.closeWindow("ui_player_info", true);
        }
        currentCommand = null;
    }

    public void OnFinish(SFSObject sfsobj)
    {
        ItemsInforMyNhanModel fi = SFSDataModelFactory.CreateDataModel<ItemsInforMyNhanModel>(sfsobj);
        MVC.entrance.gate.Gate.instance.sendNotification(NotifyConst.SHOW_RESULT_MYNHAN, fi);
        currentCommand = null;
    }

    public void OnTurn(SFSObject sfsobj)
    {
        // The "action" byte is checked first, and for SPIN the "gameState" byte picks the step.
        // SPINNING does nothing, FINISH forwards the reel result only when a "result" key exists,
        // and MATADOR_START forwards the "time" long. An action matching none of the four branches
        // only clears currentCommand.
        if (sfsobj.GetByte("action") == (byte)E_SLOT_ACTION.SPIN)
        {
            if (sfsobj.GetByte("gameState") == (byte)E_GAME_STATUS.SPINNING)
            {

            }
            else if (sfsobj.GetByte("gameState") == (byte)E_GAME_STATUS.FINISH)
            {
                if (sfsobj.ContainsKey("result"))
                {
                    // The byte payload becomes an int array, which the mediator copies into a
                    // List<int> for StartRotate.
                    MVC.entrance.gate.Gate.instance.sendNotification(NotifyConst.SHOW_RESULT_SLOT, Utility.GetIntArrayFromByteArray(sfsobj.GetByteArray("result").Bytes));
                }


            }
            else if (sfsobj.GetByte("gameState") == (byte)E_GAME_STATUS.MATADOR_START)
            {
                MVC.entrance.gate.Gate.instance.sendNotification(NotifyConst.SHOW_RESULT_MATADOR, sfsobj.GetLong("time"));
            }
        }
        else if (sfsobj.GetByte("action") == (byte)E_SLOT_ACTION.BET)
        {
            ReceiveBet(sfsobj);
        }
        else if( sfsobj.GetByte("action") == (byte)E_SLOT_ACTION.OPENT_COFFER)
        {
            ReceiveOpentCoffer(sfsobj);
        }
        else if (sfsobj.GetByte("action") == (byte)E_SLOT_ACTION.UPDATE_AWARD)
        {
            UpdateAward(sfsobj);
        }

        currentCommand = null;
    }

    private void UpdateJar(SFSObject sfsobj)
    {
        JarUpdate jh = SFSDataModelFactory.CreateDataModel<JarUpdate>(sfsobj);
        MVC.entrance.gate.Gate.instance.sendNotification(MyNhanConst.UPDATE_JAR, jh);
        currentCommand = null;
    }

    private void UpdateAward(SFSObject sfsobj)
    {
        UpdateAwardModel fi = SFSDataModelFactory.CreateDataModel<UpdateAwardModel>(sfsobj);
        // Only itemsInfo is sent, and the mediator casts the body to ItemsInforMyNhanModel[] for
        // ShowAwardInfo.
        MVC.entrance.gate.Gate.instance.sendNotification(MyNhanConst.UPDATE_VALUE_AWARD, fi.itemsInfo);
        currentCommand = null;
    }

    private void ReceiveOpentCoffer(SFSObject sfsobj)
    {
        OpentCofferMyNhanModel fi = SFSDataModelFactory.CreateDataModel<OpentCofferMyNhanModel>(sfsobj);
        // The raw id 17u is the same value the mediator's switch matches to cast the body back to
        // OpentCofferMyNhanModel and call HandOpentCoffer.
        MVC.entrance.gate.Gate.instance.sendNotification(17u, fi);
        currentCommand = null;
    }

    private void ReceiveBet(SFSObject sfsObj)
    {
        PotInforModel potIn = SFSDataModelFactory.CreateDataModel<PotInforModel>(sfsObj);
        MVC.entrance.gate.Gate.instance.sendNotification(NotifyConst.MYNHAN_BET, potIn);
        currentCommand = null;
    }

    public void OnUpdateGame(SFSObject sfsObject)
    {
        UpdateGameNuoiGaModel m = SFSDataModelFactory.CreateDataModel<UpdateGameNuoiGaModel>(sfsObject);
        // The currency is replaced only when the model carries one, so an update without it keeps
        // the previous value.
        if (m.currency != null)
            currency = m.currency;

        // Payloads without an "action" key are full state updates. When the key is present, only
        // CHICKEN is acted on and any other action is dropped.
        if (!sfsObject.ContainsKey("action"))
            MVC.entrance.gate.Gate.instance.sendNotification(NotifyConst.UPDATE_GAME_VALUE, m);
        else
        {
            if( sfsObject.GetByte("action") == (byte)E_SLOT_ACTION.CHICKEN)
            {
                // Builds a one-entry table keyed by currency. For example, currency "gold" with
                // money 500 gives {"gold": 500}. It goes out on the same notification
                // GetChickenRar uses, so HandUpdateChicken gets a Hashtable from both paths.
                Hashtable data = new Hashtable();
                data[sfsObject.GetUtfString("currency")] = sfsObject.GetLong("money");
                MVC.entrance.gate.Gate.instance.sendNotification(NotifyConst.UPDATE_CHICKEN_PRISE, data);
            }
        }
        currentCommand = null;
    }


    private void StartNewMatch(SFSObject sfsObject)
    {
        MVC.entrance.gate.Gate.instance.sendNotification(MyNhanConst.START_NEW_MATCH);
        currentCommand = null;
    }

    /// <summary>
    /// start play matador and enter room (request)
    /// </summary>
    /// <param name="room"></param>
    public void OnJoinZoom(Room room)
    {
        // A room whose GroupId is none of these four strings returns the client to the lobby. A
        // room in the list leaves the manager untouched.
        if (room.GroupId != "7" && room.GroupId != "8" && room.GroupId != "9" && room.GroupId != "11")
        {
            GameManager.Instance.LoadLevel(GameManager.Instance.ESCENE_LOBBY);
            // Clears the static instance held in GamePlayBase, so this manager is no longer
            // reachable through it.
            GamePlayBase<GamePlayMyNhanManager>._instance = null;
        }
    }

    public void Dispose()
    {

    }


    /// <summary>
    /// Request bet at matador minigame
    /// </summary>
    /// <param name="betting"></param>
    /// <param name="pots"></param>
    /// <param name="currency"></param>
    public void RequestStartGame(long betting, List<byte> pots, string currency)
    {
        Utility.ShowDebugLog(currency);
        // The pot list is copied to an array for the request model, and the currency is logged
        // before sending.
        NetworkEngine.SendGamePlayExtensionRequest(new StartGPNuoiGaModel(betting, pots.ToArray(), currency));
    }

    public void RequestAwardType()
    {
        NetworkEngine.SendGamePlayExtensionRequest(new RequestUpdateRewardModel());
    }

    public void SendOpentCoffer(byte id)
    {
        NetworkEngine.SendGamePlayExtensionRequest(new ActionSendOpentCoffer(id));
    }

    private void OnMessageWarning(SFSObject obj)
    {
        UIManager.Instance.ShowWarning(obj.GetUtfString("content"));
        currentCommand = null;
    }

    public void GetChickenRar()
    {
        Hashtable dataPost = new Hashtable();
        // The room's GroupId identifies the game to the HTTP endpoint, so
        // GameManager.Instance.room must be set before calling.
        dataPost.Add("game_id", GameManager.Instance.room.GroupId);

        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_GAME_JAR, null, delegate (bool isDone, WWW response, IDictionary json)
        {
            // The && short-circuits, so json is read only when the request completed. A status
            // other than "1" is ignored without any message.
            if (isDone && json[ServerWeb.STATUS].ToString() == "1")
            {
                Hashtable role = json[ServerWeb.DATA] as Hashtable;
                MVC.entrance.gate.Gate.instance.sendNotification(NotifyConst.UPDATE_CHICKEN_PRISE, role);
            }
        }, dataPost);
    }

    /// <summary>
    /// Request to get top players list
    /// </summary>
    public void GetTop(string currency)
    {
        Hashtable dataPost = new Hashtable();
        dataPost.Add("game_id", GameManager.Instance.room.GroupId);
        dataPost.Add("currency", currency);
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_SLOT_TOP, null, delegate (bool isDone, WWW response, IDictionary json)
        {
            if (isDone)
            {
                Utility.ShowDebugLog(json);
                if (json[ServerWeb.STATUS].ToString() == "1")
                {
                    // The as-cast leaves BXH null if DATA is not an ArrayList.
                    BXH = json[ServerWeb.DATA] as System.Collections.ArrayList;
                    // The window is opened by name and then found by the same name with
                    // GameObject.Find. GetComponent<BXHSlotView> also matches the BXHBigSlotView
                    // subclass, whose uiName is this name. If Find returns null, the data stays in
                    // BXH but no view is initialized.
                    UIManager.Instance.openWindow("ui_top_big_slot");
                    GameObject top = GameObject.Find("ui_top_big_slot");
                    if(top != null)
                    {
                        top.GetComponent<BXHSlotView>().init(BXH);
                    }
                }
                else
                {
                    // A status other than "1" and a failed request both show this same message.
                    UIManager.Instance.ShowMessage("Chưa cập nhật bảng xếp hạng");
                }
            }
            else
            {
                UIManager.Instance.ShowMessage("Chưa cập nhật bảng xếp hạng");
            }
        }, dataPost);
    }

    /// <summary>
    /// Close slot game show dialog
    /// </summary>
    public void OnQuitRoomConfirm()
    {
        UIManager.Instance.ShowConfirmBigSlot(eDialogSureType.eQuitRoom, "Bạn thoát phòng khi đang chơi sẽ bị xử thua.\nBạn có chắc chắn muốn thoát");
    }

    /// <summary>
    /// Close game superfast
    /// </summary>
    public void OnQuitRoom()
    {
        // The leave request is always sent. The scene change and singleton reset happen only when
        // no hall scene selection is recorded.
        NetworkEngine.SendMessage(new LeaveRoomRequest(GameManager.Instance.room));
        if (GameManager.Instance.hallScenceSelect == null)
        {
            GameManager.Instance.LoadLevel(GameManager.Instance.ESCENE_LOBBY);
            GamePlayBase<GamePlayMyNhanManager>._instance = null;
        }
    }
}
