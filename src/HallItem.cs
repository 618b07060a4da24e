using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A game tile of the hall.
/// </summary>
public class HallItem : MonoBehaviour
{
	public Text txtName;
	public HallRoomModel roomInfo;
	public bool isSolo;

	public void SetData(HallRoomModel model)
	{
		roomInfo = model;
		isSolo = model.isSolo;
		txtName.text = model.name;
	}

	/// <summary>
	/// A web game opens its page; another asks the server to join its game, whose room join
	/// (HallManager.OnJoinZoom) loads the slot lobby or the table lobby.
	/// </summary>
	public void OnJoinRoom()
	{
		if (!string.IsNullOrEmpty(roomInfo.webview_url))
		{
			Application.OpenURL(roomInfo.webview_url);
			return;
		}
		GameManager gameManager = Singleton<GameManager>.Instance;
		gameManager.hallScenceSelect = roomInfo;
		gameManager.isSolo = isSolo;
		gameManager.ESCENE_LOBBY = Enum.IsDefined(typeof(ESlotGame), roomInfo.gameId) ? ESceneName.LobbySlot : ESceneName.Lobby;
		NetworkEngine.SendExtentionRequest(new CommandRequest(2, roomInfo.gameId));
	}
}
