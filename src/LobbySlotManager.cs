/*
 * Handles SmartFoxServer events for the slot lobby. Join errors become popups. Extension responses
 * are switched on their command byte to show messages, to broadcast betting tables or running
 * messages through the Gate, or to store dialog settings on GameManager. The branches mirror the
 * matching ones in LobbyManager, without chat or invite handling. OnJoinZoom closes the waiting
 * indicator and loads the scene named by the selected hall game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MVC.entrance.gate;
using Newtonsoft.Json.Linq;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;

public class LobbySlotManager : ManagerSingleton<LobbySlotManager>, IRoom
{

	public List<IPlayer> playersInRoom
	{
		get
		{
			return null;
		}
	}
	public void Dispose()
	{
	}

	public void OnEventHandler(BaseEvent evt)
	{
		if (evt.Type == SFSEvent.ROOM_JOIN_ERROR)
		{
			string message = (string)evt.Params[Fields.SFSItem.MESSAGE];

			if (!string.IsNullOrEmpty(message))
			{
				UIManager.Instance.ShowMessage(message);
			}
		}
		else if (evt.Type == SFSEvent.EXTENSION_RESPONSE)
		{
			SFSObject responseParams = (SFSObject)evt.Params["params"];

			Utility.ShowDebugLog(SFSDataModelFactory.GetSfsObjectString(responseParams));

			if (responseParams.ContainsKey("command"))
			{
				byte command = responseParams.GetByte("command");
				switch (command)
				{
					case CommandResponse.AddDiamond:
						// Only responses that carry a message key show a popup and send
						// RESPONSE_REFUSE_JOIN_ROOM; the others produce nothing.
						if (responseParams.ContainsKey("message"))
						{
							UIManager.Instance.ShowMessage(responseParams.GetUtfString("message"));
							Gate.instance.sendNotification(notify.RESPONSE_REFUSE_JOIN_ROOM);
						}
						break;
					case CommandResponse.UPDATE_BETTING:
						{
							// The model is built from the whole response object and broadcast as
							// UPDATE_BETTING, which LobbySlotMediator passes to
							// LobbySlotView.ShowBetting.
							BettingTableModel model = SFSDataModelFactory.CreateDataModel<BettingTableModel>(responseParams);
							Gate.instance.sendNotification(notify.UPDATE_BETTING, model);
							break;
						}
					case CommandResponse.BUT_INGAME:
						if (responseParams.GetInt("result") == 0)
						{
							UIManager.Instance.ShowMessage(responseParams.GetUtfString("message"));
							Gate.instance.sendNotification(notify.RESPONSE_REFUSE_JOIN_ROOM);
						}
						break;
					case CommandResponse.RUNNING_MESSAGE:
						{
							// displayType is read up to three times. LONG_TIME is broadcast as
							// RUNNING_MESSAGE only when its content is non-empty, SHORT_TIME
							// becomes a popup, and any unmatched value is ignored.
							if (responseParams.GetByte("displayType") == (byte)eDisplayMessageType.LONG_TIME)
							{
								RunningMessageModel model = new RunningMessageModel();
								model.content = responseParams.GetUtfString("content");
								model.target = responseParams.GetUtfString("target");
								model.targetId = responseParams.GetUtfString("targetId");
								model.number = responseParams.GetInt("times");
								model.isIngame = responseParams.GetBool("isIngame");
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
								// ch and tn are read without null checks, and wb only when it is
								// present; lstEF changes only when CheckSum accepts ch and tn.
								var obj = JObject.Parse(responseParams.GetUtfString("content"));
								string ch = obj["ch"].ToString();

								string tn = obj["tn"].ToString();
								var btw = obj["wb"]?.ToObject<Hashtable>();
								if (btw != null)
								{
									Singleton<GameManager>.Instance.btnWN = btw["label"].ToString();
									Singleton<GameManager>.Instance.btnWU = btw["url"].ToString();
								}
								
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

	public void OnJoinZoom(Room room)
	{
		UIManager.Instance.closeWaitting();
		// Enum.Parse throws ArgumentException if hallScenceSelect.scene names no ESceneName
		// member.
		Singleton<GameManager>.Instance.LoadLevel((ESceneName)Enum.Parse(typeof(ESceneName), Singleton<GameManager>.Instance.hallScenceSelect.scene));
	}
}
