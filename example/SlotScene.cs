/*
 * Builds the MyNhan slot scene around a GamePlayMyNhanView root. The root gets three sprite sets,
 * five reel columns, nine win lines and counting labels, along with effect nodes that start
 * hidden. The bet-line dialog and the award table are inactive children; lambdas on the buttons
 * show and hide them. The lucky-box popup has its box template under the inactive Templates child,
 * and the menu holds the audio toggles. SlotWindows adds the history, top and player windows to
 * the prefab holder.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// This value sizes both winLines and the numbered buttons in the bet-line dialog, so changing
	/// it changes both.
	/// </summary>
	const int BetLines = 9;

	/// <summary>
	/// The slot game (scene MyNhan): 5 reels, 7 symbols per bet level, the win lines, the bet lines'
	/// dialog, the award table, the lucky-box popup and the menu.
	/// </summary>
	static void BuildSlot()
	{
		GamePlayMyNhanView view = new GameObject("MyNhan").AddComponent<GamePlayMyNhanView>();
		Transform root = view.transform;
		Transform templates = Child(root, "Templates", false).transform;
		// There is one set of seven sprites per stake; for example, s100_1 to s100_7.
		view.sprt_0 = Symbols("s100_");
		view.sprt_1 = Symbols("s1000_");
		view.sprt_2 = Symbols("s10000_");
		// The reel item template is an Image under the inactive Templates child.
		view.itemPrefab = Add<Image>(templates, "item").gameObject;
		Transform reels = Child(root, "reels").transform;
		view.cac_cot_items = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			view.cac_cot_items[i] = Child(reels, "reel" + i);
		}
		// Names are 1-based: index 0 holds winLine1 and index 8 holds winLine9. Their Image and
		// Line children start hidden.
		view.winLines = new GameObject[BetLines];
		for (int i = 0; i < BetLines; i++)
		{
			view.winLines[i] = Child(root, "winLine" + (i + 1));
			Child(view.winLines[i].transform, "Image", false);
			Child(view.winLines[i].transform, "Line", false);
		}

		view.txtMyMoney = Jumping(root, "txtMyMoney");
		view.txtBetting = Jumping(root, "txtBetting");
		view.txtNumCuaDat = Jumping(root, "txtNumCuaDat");
		view.txtTotalBet = Jumping(root, "txtTotalBet");
		view.txtMoneyWin = Jumping(root, "txtMoneyWin");
		// txtJars keeps the GameObjects, not the Text components.
		view.txtJars = new[] { Jumping(root, "jar100").gameObject, Jumping(root, "jar1000").gameObject, Jumping(root, "jar10000").gameObject };
		view.lblJarRatio = Label(root, "lblJarRatio");
		view.lblMoneyExchange = Label(root, "lblMoneyExchange");
		view.particle = Add<ParticleSystem>(root, "particle");
		view.lightWinNode = Child(root, "lightWinNode", false);
		view.lightNode = Child(root, "lightNode", false);
		view.effectNoHuNode = Child(root, "effectNoHuNode", false);
		view.freeTurnNode = Child(root, "freeTurnNode", false);
		view.freeTurnText = Label(view.freeTurnNode.transform, "freeTurnText");
		view.bgMessage = Child(root, "bgMessage", false);
		view.txtAwardFreeTurn = Label(root, "txtAwardFreeTurn");
		// Label always creates an active object, so these two award labels are hidden afterwards.
		view.txtAwardFreeTurn.gameObject.SetActive(false);
		view.txtAwardLuckyCoffer = Label(root, "txtAwardLuckyCoffer");
		view.txtAwardLuckyCoffer.gameObject.SetActive(false);

		view.btnQuay = Btn(root, "btnQuay", view.OnClickStart);
		view.btnTuQuay = Btn(root, "btnTuQuay", view.AutoRotate);
		view.txtTuQuay = Label(view.btnTuQuay.transform, "txtTuQuay", "TỰ QUAY");
		// The dialog is captured by the lambdas below. btnChonDong shows it, and the close button
		// calls the view before hiding it.
		GameObject dialog = Child(root, "ChonDong", false);
		view.btnChonDong = Btn(root, "btnChonDong", () => dialog.SetActive(true));
		for (int i = 1; i <= BetLines; i++)
		{
			NuoiGaSlostInfor line = Btn(dialog.transform, i.ToString()).gameObject.AddComponent<NuoiGaSlostInfor>();
			line.selected = Child(line.transform, "selected", false);
			view.lstCuaDat.Add(line);
		}
		Btn(dialog.transform, "btnChan", view.OnclickSelectChan);
		Btn(dialog.transform, "btnLe", view.OnclickSelectLe);
		// This button always passes true.
		Btn(dialog.transform, "btnAll", () => view.OnClickSlectAll(true));
		Btn(dialog.transform, "btnCloseChonDong", () => { view.onClickCloseChonDong(); dialog.SetActive(false); });
		GameObject awards = Child(root, "BangThuong", false);
		Btn(root, "btnBangThuong", () => { view.OnClickShowBangThuong(); awards.SetActive(true); });
		// A byte counter gives ids 1 to 7. lstWinSlostChip[0] holds the row with id 1.
		for (byte id = 1; id <= 7; id++)
		{
			WinSlostchip row = Add<WinSlostchip>(awards.transform, "award" + id);
			row.id = id;
			row.imgItem = Add<Image>(row.transform, "imgItem");
			row.txtAward = Label(row.transform, "txtAward");
			view.lstWinSlostChip.Add(row);
		}
		Btn(awards.transform, "btnCloseBangThuong", () => awards.SetActive(false));
		Btn(root, "btnQuit", view.onClickQuit);

		// The popup and its message both start hidden.
		view.popupMoHop = Add<PopupMoHop>(root, "PopupMoHop");
		PopupMoHop popup = view.popupMoHop;
		popup.gameObject.SetActive(false);
		popup.message = Label(popup.transform, "message", "Bạn đã hết lượt mở hộp quà").gameObject;
		popup.message.SetActive(false);
		popup.txt_chuc_mung = Label(popup.transform, "txt_chuc_mung");
		popup.gridView = Child(popup.transform, "grid");
		// The box template has a closed-box Image sprite and a separate open sprite, and its
		// txtQua label starts hidden.
		popup.hopqua_prefab = Child(templates, "hopqua");
		popup.hopqua_prefab.AddComponent<Button>();
		HopQuaMyNhan box = popup.hopqua_prefab.AddComponent<HopQuaMyNhan>();
		box.hop_qua = popup.hopqua_prefab.AddComponent<Image>();
		box.hop_qua.sprite = Blank("hop_qua");
		box.hop_qua_mo = Blank("hop_qua_mo");
		box.txtQua = Label(box.transform, "txtQua");
		box.txtQua.gameObject.SetActive(false);

		// The toggles and the history and top buttons are children of bgMenu; btnMenu and
		// btnHideMenu are direct children of the menu.
		MenuSlot menu = Add<MenuSlot>(root, "MenuSlot");
		menu.txtName = Label(menu.transform, "txtName");
		menu.bgMenu = Child(menu.transform, "bgMenu");
		menu.btnHideMenu = Add<Image>(menu.transform, "btnHideMenu");
		Btn(menu.transform, "btnMenu", menu.onMenuClick);
		menu.toggleAudio = Add<Toggle>(menu.bgMenu.transform, "toggleAudio");
		menu.toggleMusic = Add<Toggle>(menu.bgMenu.transform, "toggleMusic");
		Btn(menu.bgMenu.transform, "btnHistory", menu.ShowHistory);
		Btn(menu.bgMenu.transform, "btnTop", menu.GetTop);
	}

	/// <summary>
	/// For example, Symbols("s1000_") returns sprites named s1000_1 to s1000_7 at indices 0 to 6.
	/// </summary>
	static Sprite[] Symbols(string prefix)
	{
		Sprite[] symbols = new Sprite[7];
		for (int i = 0; i < 7; i++)
		{
			symbols[i] = Blank(prefix + (i + 1));
		}
		return symbols;
	}

	/// <summary>
	/// Makes a label whose text starts at "0" and carries TextJumping.
	/// </summary>
	static Text Jumping(Transform parent, string name)
	{
		Text text = Label(parent, name, "0");
		text.gameObject.AddComponent<TextJumping>();
		return text;
	}

	/// <summary>
	/// The slot game's windows: history, top list, and the player window (blank; not in this code).
	/// </summary>
	static void SlotWindows(Transform prefabs)
	{
		// Add names the child, then prefabs.Find looks that child up by the same name to hang the
		// label under it. This relies on no earlier sibling having the same name.
		Add<LSBigSlotView>(prefabs, ViewName.HISTORY_SLOT_LS).txtHistory = Label(prefabs.Find(ViewName.HISTORY_SLOT_LS), "txtHistory");
		Add<BXHBigSlotView>(prefabs, "ui_top_big_slot").txtTop = Label(prefabs.Find("ui_top_big_slot"), "txtTop");
		// The player window is only a titled placeholder.
		Label(Child(prefabs, "ui_player_info").transform, "title", "ui_player_info");
	}
}
