/*
 * The table lobby screen shows stakes, table rows, chat and a loading overlay. LobbyMediator,
 * registered in Awake before Start sends its requests, calls the public methods to fill these in.
 * Table rows live in the tables dictionary, keyed by LobbyRoom.id, so updates and removals find
 * the row they made. The invite dialog's OK reaches OnDialogConfirm through EventDispatcher for as
 * long as the view exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The table lobby: the player's money, the stakes, one row per table and the chat.
/// </summary>
public class LobbyView : MonoBehaviour
{
	public Text txtMoney;
	public Text txtBettings;
	public Text txtChat;
	public GameObject tableParent;
	public GameObject tableItem;

	readonly Dictionary<int, TableItem> tables = new Dictionary<int, TableItem>();
	TableItem loadingItem;

	void Awake()
	{
		Utility.ChangeFrontInObject(gameObject);
		MVC.entrance.gate.Gate.instance.registerMediator(new LobbyMediator(this));
		// EventDispatcher outlives the scene, so OnDestroy must unsubscribe or the event would
		// keep calling a destroyed view.
		ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm += OnDialogConfirm;
	}

	void Start()
	{
		MVC.entrance.gate.Gate.instance.sendNotification(notify.GET_LIST_BETTING);
		MVC.entrance.gate.Gate.instance.sendNotification(notify.GET_CONFIG);
		UpdatPlayer();
	}

	void OnDestroy()
	{
		MVC.entrance.gate.Gate.instance.removeMediator((uint)ViewPopup.Lobby);
		ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm -= OnDialogConfirm;
	}

	void OnDialogConfirm(eDialogSureType type)
	{
		if (type == eDialogSureType.eInvite)
		{
			ManagerSingleton<LobbyManager>.Instance.AccepInvite();
		}
	}

	public void UpdatPlayer()
	{
		txtMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);
	}

	public void ShowListTable(BettingTableModel model)
	{
		List<string> lines = new List<string>();
		foreach (ResultBettingTableModel result in model.result)
		{
			// One line per currency: its code, then each stake through Utility.Convert.Chip,
			// comma-separated; a later call replaces the whole text.
			lines.Add(result.currency + ": " + string.Join(", ", System.Array.ConvertAll(result.bettingValues, v => Utility.Convert.Chip(v))));
		}
		txtBettings.text = string.Join("\n", lines);
	}

	public void InitRoom(LobbyRoom room)
	{
		GameObject row = Instantiate(tableItem);
		row.transform.SetParent(tableParent.transform);
		// The row is stored before SetData so UpdateRoom and RemoveRoom can find it by id.
		tables[room.id] = row.GetComponent<TableItem>();
		tables[room.id].SetData(room);
	}

	public void UpdateRoom(LobbyRoom room)
	{
		// An unknown id makes a new row, so an update for a table not yet listed still shows it.
		if (tables.ContainsKey(room.id))
		{
			tables[room.id].SetData(room);
		}
		else
		{
			InitRoom(room);
		}
	}

	public void RemoveRoom(int id)
	{
		if (tables.ContainsKey(id))
		{
			Destroy(tables[id].gameObject);
			tables.Remove(id);
		}
	}

	public void OnAdvanceSearch(AdvanceSearchModel model)
	{
		foreach (TableItem item in tables.Values)
		{
			// Rows whose stake differs are hidden, not destroyed; with betting 1000 only tables
			// staked at 1000 stay visible.
			item.gameObject.SetActive(item.room.betting == model.betting);
		}
	}

	public void receiveChat(string name, string message)
	{
		// Each message appends one "name: message" line.
		txtChat.text += name + ": " + message + "\n";
	}

	/// <summary>
	/// Shows the table's loading, which times out after 10 s.
	/// </summary>
	public void ShowLoading(string name, TableItem item)
	{
		// Only the last item passed here is remembered, so CloseLoading hides that one overlay
		// alone.
		loadingItem = item;
		item.loading.SetActive(true);
		Loading loading = item.loading.GetComponentInChildren<Loading>();
		loading.txt.text = name;
		loading.CloseLoadingChonBan();
	}

	public void CloseLoading()
	{
		if (loadingItem != null)
		{
			loadingItem.loading.SetActive(false);
		}
	}

	public void OnQuickGame()
	{
		MVC.entrance.gate.Gate.instance.sendNotification(notify.QUICK_GAME);
	}

	public void OnExit()
	{
		MVC.entrance.gate.Gate.instance.sendNotification(notify.EXIT_LOBBY);
	}
}
