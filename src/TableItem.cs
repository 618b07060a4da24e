using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the table lobby; a click shows its loading and joins the table.
/// </summary>
public class TableItem : MonoBehaviour
{
	public Text txtName;
	public Text txtBetting;
	public Text txtPlayers;
	public GameObject loading;
	public LobbyRoom room;

	void Awake()
	{
		GetComponent<Button>().onClick.AddListener(OnClick);
	}

	public void SetData(LobbyRoom room)
	{
		this.room = room;
		txtName.text = room.name;
		txtBetting.text = Utility.Convert.Chip(room.betting);
		txtPlayers.text = room.players + "/" + room.maxPlayers;
	}

	void OnClick()
	{
		MVC.entrance.gate.Gate.instance.sendNotification(327, new object[] { room.name, this });
		MVC.entrance.gate.Gate.instance.sendNotification(notify.JOIN_ROOM, new object[] { room.id, room.password });
	}
}
