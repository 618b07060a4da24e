/*
 * Builds three window prefabs under the holder passed in: the invite list, the IP-to-Xu exchange
 * window and the timed box popup. Each builder makes the child objects that the window script's
 * fields point to, and stores those children in the fields. Row and box templates are placed under
 * a "Templates" child that is created inactive, so the templates themselves are never shown.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The invite window and its row template (avatar under a mask; the row's Image marks it selected).
	/// </summary>
	static void InviteWindow(Transform prefabs)
	{
		// The object's name is the key UIManager opens the window by, which is why this uses the
		// ViewName constant.
		InviteView invite = Add<InviteView>(prefabs, ViewName.INVITE_UI);
		invite.grid = Child(invite.transform, "grid");
		invite.btnInvite = Btn(invite.transform, "btnInvite");
		invite.btnExit = Btn(invite.transform, "btnExit");
		GameObject row = Child(Child(invite.transform, "Templates", false).transform, "itemInvite");
		invite.itemInvite = row;
		row.AddComponent<Button>();
		// The Image starts disabled, so a freshly built row shows as not selected.
		row.AddComponent<Image>().enabled = false;
		InviteItem item = row.AddComponent<InviteItem>();
		item.txtUserName = Label(row.transform, "txtUserName");
		item.txtMoney = Label(row.transform, "txtMoney");
		// Add returns the component, so .transform here is the mask's own object; this makes the
		// RawImage a child of the Mask.
		item.ImgAvatar = Add<RawImage>(Add<Mask>(row.transform, "avatarMask").transform, "imgAvatar");
		item.isWP = Child(row.transform, "isWP");
		item.isElse = Child(row.transform, "isElse");
	}

	/// <summary>
	/// The hall's exchange window.
	/// </summary>
	static void ExchangeWindow(Transform prefabs)
	{
		ExchangeIpToXu exchange = Add<ExchangeIpToXu>(prefabs, "ui_exchange");
		exchange.txtRate = Label(exchange.transform, "txtRate");
		exchange.txtMoney = Label(exchange.transform, "txtMoney");
		exchange.txtXu = Label(exchange.transform, "txtXu");
		exchange.inputAmount = Add<InputField>(exchange.transform, "inputAmount");
		exchange.btnExchange = Btn(exchange.transform, "btnExchange");
		Label(exchange.transform, "lblExchange", "Đổi IP sang Xu").gameObject.AddComponent<ChangeTextIPtoOther>();
	}

	/// <summary>
	/// The timed box popup of the chicken-raising game.
	/// </summary>
	static void DapHopWindow(Transform prefabs)
	{
		GamePlayDapHopView popup = Add<GamePlayDapHopView>(prefabs, "ui_dap_hop");
		// The background is created inactive; the name and the text labels are built active.
		popup.bg = Child(popup.transform, "bg", false);
		popup.txt_time = Label(popup.transform, "txt_time");
		popup.txt_chuc_mung = Label(popup.transform, "txt_chuc_mung");
		popup.vong_tron_xoay = Add<Image>(popup.transform, "vong_tron_xoay");
		// The box template's parent is the inactive Templates child, so the template stays hidden.
		// Its HopQua script is added right after.
		popup.hopqua_prefab = Child(Child(popup.transform, "Templates", false).transform, "hopqua");
		popup.hopqua_prefab.AddComponent<HopQua>();
	}
}
