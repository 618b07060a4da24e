/*
 * Builds the two lobby scene roots: LobbyView for table games and LobbySlotView for slot stakes.
 * Buttons are wired directly to view methods. The table row template sits under an inactive
 * Templates child and carries a hidden loading spinner.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The table lobby: money, stakes, the table rows' template (with its loading), chat, quick game,
	/// exit and the advanced search.
	/// </summary>
	static void BuildLobby()
	{
		LobbyView lobby = new GameObject("Lobby").AddComponent<LobbyView>();
		Transform root = lobby.transform;
		lobby.txtMoney = Label(root, "txtMoney");
		Label(root, "lblMoney", "IP").gameObject.AddComponent<ChangeTextIPtoOther>();
		lobby.txtBettings = Label(root, "txtBettings");
		lobby.tableParent = Child(root, "tableParent");
		lobby.txtChat = Label(root, "txtChat");
		Btn(root, "btnQuickGame", lobby.OnQuickGame);
		Btn(root, "btnExit", lobby.OnExit);

		// The search panel's button calls OnSearch, which sends a notification only when
		// inputBetting parses as a long.
		AdvanceSearchView search = Add<AdvanceSearchView>(root, "AdvanceSearch");
		search.inputBetting = Add<InputField>(search.transform, "inputBetting");
		Btn(search.transform, "btnSearch", search.OnSearch);

		GameObject row = Child(Child(root, "Templates", false).transform, "tableItem");
		lobby.tableItem = row;
		row.AddComponent<Button>();
		TableItem item = row.AddComponent<TableItem>();
		item.txtName = Label(row.transform, "txtName");
		item.txtBetting = Label(row.transform, "txtBetting");
		item.txtPlayers = Label(row.transform, "txtPlayers");
		// The loading holder starts inactive. Its spinner gets the same imgLoading and txtLoading
		// children as the persistent Loading object built in Boot.
		item.loading = Child(row.transform, "loading", false);
		Loading loading = Add<Loading>(item.loading.transform, "spinner");
		loading.loading = Child(loading.transform, "imgLoading");
		loading.txt = Label(loading.transform, "txtLoading");
	}

	/// <summary>
	/// The slot lobby: three stakes, the free room, the player's name and money.
	/// </summary>
	static void BuildLobbySlot()
	{
		LobbySlotView lobby = new GameObject("LobbySlot").AddComponent<LobbySlotView>();
		Transform root = lobby.transform;
		lobby.txtName = Label(root, "txtName");
		lobby.txtMoney = Label(root, "txtMoney");
		lobby.txtBettings = new Text[3];
		for (int i = 0; i < 3; i++)
		{
			// The loop variable is copied so that each lambda keeps its own value. btnBetting2
			// calls onClickJoinRoom(2); capturing i directly would pass 3 to every button.
			int index = i;
			// The stake label is a child of the button's object, and txtBettings[i] holds it.
			lobby.txtBettings[i] = Label(Btn(root, "btnBetting" + i, () => lobby.onClickJoinRoom(index)).transform, "txtBetting");
		}
		Label(Btn(root, "btnFreeRoom", lobby.onClickJoinFreeRoom).transform, "txtFreeRoom", "Chơi thử Xu").gameObject.AddComponent<ChangeTextIPtoOther>();
		Btn(root, "btnBack", lobby.OnQuit);
	}
}
