/*
 * Builds the hall scene around a HallView root with four anchor objects. Feature buttons go under
 * the top anchor and the hideable right menu, and money labels go under the bottom anchor. The
 * root also holds the background, the game-type buttons and the tile parents. An inactive
 * Templates child holds the tile and mini-game templates. HallWindows adds one titled placeholder
 * window per name to the prefab holder.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The hall: the feature buttons, each in a holder HallView hides, the tile templates, the
	/// mini-game launcher template and the player's money.
	/// </summary>
	static void BuildHall()
	{
		HallView hall = new GameObject("Hall").AddComponent<HallView>();
		Transform root = hall.transform;
		hall.anchorTop = Child(root, "anchorTop");
		hall.anchorBot = Child(root, "anchorBot");
		hall.anchorLeft = Child(root, "anchorLeft");
		hall.anchorRight = Child(root, "anchorRight");
		Transform top = hall.anchorTop.transform;
		hall.btnRecharge = Feature(top, "Recharge");
		hall.btnMail = Feature(top, "Mail");
		hall.btnEvent = Feature(top, "Event");
		hall.btnRank = Feature(top, "Rank");
		hall.btnExchange = Feature(top, "Exchange");
		hall.btnFanpage = Feature(top, "Fanpage");
		// Quit and Help are bare buttons with no named holder, unlike the Feature ones.
		hall.btnQuit = Btn(top, "btnQuit");
		hall.menuHide = Child(hall.anchorRight.transform, "menuHide");
		Transform menu = hall.menuHide.transform;
		hall.btnBonus = Feature(menu, "Bonus");
		hall.btnBuddy = Feature(menu, "Buddy");
		hall.btnFeedback = Feature(menu, "Feedback");
		hall.btnSetting = Feature(menu, "Setting");
		hall.btnSelectServer = Feature(menu, "SelectServer");
		hall.btnDaiLy = Feature(menu, "DaiLy");
		hall.btnHelp = Btn(menu, "btnHelp");
		// This is the only hall button this builder wires; Feature buttons get no listener here.
		hall.btnShowHideMenu = Btn(hall.anchorRight.transform, "btnShowHideMenu", hall.ShowHideButton);
		// The mail badge starts hidden and carries an empty Text child.
		hall.img_notification_mail = Child(top, "img_notification_mail", false);
		Label(hall.img_notification_mail.transform, "Text");

		Transform bot = hall.anchorBot.transform;
		hall.userInfo = Add<UserInfoView>(bot, "userInfo");
		hall.userInfo.txtMoney = Label(hall.userInfo.transform, "txtMoney");
		Label(hall.userInfo.transform, "lblMoney", "IP").gameObject.AddComponent<ChangeTextIPtoOther>();
		hall.userInfo.txtXu = Label(hall.userInfo.transform, "txtXu");
		Label(hall.userInfo.transform, "lblXu", "Xu").gameObject.AddComponent<ChangeTextIPtoOther>();
		hall.banner = Add<Banner>(root, "banner");
		// The same Sprite instance is kept in oldBackground and set on imgBackGround.
		hall.oldBackground = Blank("bg_hall");
		hall.imgBackGround = Add<Image>(root, "imgBackGround");
		hall.imgBackGround.sprite = hall.oldBackground;
		hall.imgNameGame = Add<Image>(root, "imgNameGame");
		hall.buttonNormalGame = Child(hall.anchorLeft.transform, "buttonNormalGame");
		// The slot-game button starts inactive while the normal-game button is active.
		hall.buttonSlotGame = Child(hall.anchorLeft.transform, "buttonSlotGame", false);
		hall.gridParent = Child(root, "gridParent");
		hall.slotParent = Child(root, "slotParent");

		Transform templates = Child(root, "Templates", false).transform;
		hall.hallItem = Tile(templates, "hallItem");
		hall.slotItem = Tile(templates, "slotItem");
		SlotItem slot = hall.slotItem.AddComponent<SlotItem>();
		// The jar labels are kept in stake order: 100, 1000 and 10000.
		slot.txtJar = new[] { Label(hall.slotItem.transform, "txtJar100"), Label(hall.slotItem.transform, "txtJar1000"), Label(hall.slotItem.transform, "txtJar10000") };
		hall.btnChonMiniGame = Child(templates, "btnChonMiniGame");
		Btn(hall.btnChonMiniGame.transform, "Button");
	}

	/// <summary>
	/// A feature button named btnNAME in a holder named NAME.
	/// </summary>
	static Button Feature(Transform parent, string name)
	{
		// For example, Feature(top, "Mail") makes a holder "Mail" with a child button "btnMail"
		// and returns the Button, not the holder.
		return Btn(Child(parent, name).transform, "btn" + name);
	}

	/// <summary>
	/// Makes a clickable tile with a txtName label child. It is used for both hallItem and
	/// slotItem; only slotItem also gets a SlotItem.
	/// </summary>
	static GameObject Tile(Transform parent, string name)
	{
		GameObject tile = Child(parent, name);
		tile.AddComponent<Button>();
		tile.AddComponent<ButtonClick>();
		tile.AddComponent<HallItem>().txtName = Label(tile.transform, "txtName");
		return tile;
	}

	/// <summary>
	/// The hall's windows that are not in this code: blank placeholders.
	/// </summary>
	static void HallWindows(Transform prefabs)
	{
		// Each of the ten names becomes a prefab child whose title label shows its own name;
		// BuildUIManager then collects every child of the holder.
		foreach (string name in new[] { "ui_recharge", "ui_mail", "ui_event", "ui_top", "ui_buddy", "ui_help", "ui_setting", "ui_daily", "ui_server_list", "ui_invite_friend" })
		{
			Label(Child(prefabs, name).transform, "title", name);
		}
	}
}
