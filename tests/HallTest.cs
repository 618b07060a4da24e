/*
 * Exercises the hall scene: how the server's room list and the code string in lstEF decide which
 * game tiles, buttons and feature flags appear, the requests the hall sends when it opens, and how
 * clicking a tile leads, through the server's join, to a lobby scene. Rooms holds a room list
 * shared by several tests, Sent reads the i-th recorded request, and Tile finds a hall tile by
 * game id, inactive ones included.
 */
using System.Collections;
using System.Linq;
using Sfs2X;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HallTest : EngineTest
{
	/// <summary>
	/// Three rooms: two carry a scene and one carries only a web view address, which the hall opens
	/// as a URL instead of sending a join.
	/// </summary>
	const string Rooms = "server extension {'command':1,'rooms':[{'gameId':1,'name':'Tiến Lên','scene':'TLMN'},{'gameId':8,'name':'Mỹ Nhân','scene':'MyNhan'},"
		+ "{'gameId':6,'name':'Liêng','webview_url':'https://lieng.example'}]}";

	static string Sent(int i)
	{
		return GameServer.Requests[i].ToString();
	}

	static HallItem Tile(int gameId)
	{
		// Passing true includes inactive tiles, so a tile is found even when the code string hides
		// it.
		return Object.FindObjectOfType<HallView>().gameObject.GetComponentsInChildren<HallItem>(true).First(t => t.roomInfo.gameId == gameId);
	}

	[Fact]
	public void OpenTheHallWithTheDefaultCodeString()
	{
		// An empty code string gives the default hall layout.
		Game.lstEF = "";
		Load(ESceneName.Hall);
		Do(Rooms, "server extension {'command':18,'games':[{'gameId':9},{'gameId':7}]}", "wait 0.5");

		// On opening, the hall sends command 18 and then command 1; the reply to 18 with game ids
		// 9 and 7 then yields a create request for 9 and a command-2 request for 7, four requests
		// in all.
		Assert.Equal("CommandRequest {command: 18, action: 0, gameId: 0}", Sent(0));
		Assert.Equal("CommandRequest {command: 1, action: 0, gameId: 0}", Sent(1));
		Assert.Equal("CreatNuoiGaRoomRequest {command: 0, action: 0, gameId: 9}", Sent(2));
		Assert.Equal("CommandRequest {command: 2, action: 0, gameId: 7}", Sent(3));
		Assert.Equal(4, GameServer.Requests.Count);
		// Game 8's room is not in the grid; it appears as the slot tile, whose jar shows
		// 12,500,000.
		Assert.Equal(new[] { "Tiến Lên", "Liêng" }, GameObject.Find("gridParent").GetComponentsInChildren<HallItem>().Select(t => t.txtName.text));
		Assert.Equal("12,500,000", GameObject.Find("slotItem(Clone)/txtJar1000").GetComponent<Text>().text);
		Assert.True(Shown("buttonSlotGame") && Shown("BtnChonGame/Button") && Shown("ui_event"));
		Assert.True(Shown("btnRecharge") && Shown("btnMail") && Shown("btnDaiLy"));
		Assert.False(Shown("btnExchange") || Shown("btnBonus") || Shown("btnFanpage"));
		Assert.False(Game.adps || Game.at || Game.ammg || Game.ahe);
		Assert.True(Game.adt && Game.ads && Game.isShowW);
		Assert.Equal("1,000,000", GameObject.Find("userInfo/txtMoney").GetComponent<Text>().text);

		// Restarting the code-string coroutine with 0101dtcm applies it without a reload: only
		// game 1 stays open, one BtnChonGame object remains without its Button child, and the
		// exchange and server-select buttons replace recharge.
		Game.lstEF = "0101dtcm";
		HallView hall = Object.FindObjectOfType<HallView>();
		hall.StartCoroutine(hall.KhoiTaoLaiEF());
		Do("wait 0.1");
		Assert.Single(Engine.Dump().Split('\n'), line => line == "BtnChonGame");
		Assert.False(Shown("BtnChonGame/Button") || Shown("btnRecharge"));
		Assert.True(Shown("btnExchange") && Shown("btnSelectServer"));
		Assert.Equal(new[] { 1 }, Game.lstOpenGameID);
		Assert.Equal(new[] { "Tiến Lên" }, GameObject.Find("gridParent").GetComponentsInChildren<HallItem>().Select(t => t.txtName.text));
	}

	[Fact]
	public void UseTheHall()
	{
		Load(ESceneName.Hall);
		HallView hall = Object.FindObjectOfType<HallView>();
		hall.AddBanner(new ArrayList { new Hashtable { { "image_url", "a.png" }, { "target_url", "a" } } });
		// The second AddBanner call replaces the first list instead of appending to it.
		hall.AddBanner(new ArrayList { new Hashtable { { "image_url", "b.png" }, { "target_url", "b" } }, new Hashtable { { "image_url", "c.png" }, { "target_url", "c" } } });
		Assert.Equal(new[] { "b.png", "c.png" }, Game.banner.images);
		Do(Rooms, "click btnRank", "click btnFanpage", "click btnQuit");
		Assert.True(Shown("ui_top"));
		Assert.Equal("Bạn có muốn thoát khỏi game?", UIManager.Instance.txtConfirm.text);
		// Confirming quit logs one quit line; Escape then opens the confirm box again, and cancel
		// closes it.
		Do("click btnOk", "key Escape");
		Assert.True(Shown("ConfirmBox"));
		Do("click btnCancel", "click btnShowHideMenu", "wait 1");
		// After a second, the show-hide menu button rests at y = -181.
		Assert.Equal(-181, GameObject.Find("btnShowHideMenu").transform.localPosition.y);
		Game.userInfo.money = 2000;
		// The money label refreshes on this notification, so 2000 shows as 2,000.
		MVC.entrance.gate.Gate.instance.sendNotification(notify.UPDATE_MONEY_PLAYER);
		Assert.Equal("2,000", GameObject.Find("userInfo/txtMoney").GetComponent<Text>().text);
		Engine.Click(Tile(6).gameObject);
		Assert.Contains("[open url] https://facebook.com/game.fanpage\n", console.ToString());
		Assert.Contains("[open url] https://lieng.example\n", console.ToString());
		Assert.Single(console.ToString().Split('\n'), line => line == "[quit]");

		// A scene tile sends command 2 for its game and stays in the hall until the server's join
		// to the lobby group; game 8 then loads LobbySlot, game 1 loads Lobby, and
		// hallScenceSelect holds the chosen room.
		Engine.Click(Tile(8).gameObject);
		Assert.Equal("CommandRequest {command: 2, action: 0, gameId: 8}", Last());
		Assert.Equal("Hall", Engine.sceneName);
		Do("server join {'name':'Sảnh Mỹ Nhân','groupId':'lobby'}");
		Assert.Equal("LobbySlot", Engine.sceneName);
		Assert.Equal(8, Game.hallScenceSelect.gameId);
		Load(ESceneName.Hall);
		Engine.Click(Tile(1).gameObject);
		Do("server join {'name':'Sảnh Tiến Lên','groupId':'lobby'}");
		Assert.Equal("Lobby", Engine.sceneName);
		Assert.Equal("TLMN", Game.hallScenceSelect.scene);
	}

	[Fact]
	public void AMiniGameRoomKeepsTheHallAndLeavingALobbyLeavesItsRoom()
	{
		Load(ESceneName.Hall);
		// A join whose group is a game id, here 9, leaves the scene unchanged.
		Do(Rooms, "server extension {'command':18,'games':[{'gameId':9},{'gameId':7}]}", "server join {'name':'VongQuay','groupId':'9'}");
		Assert.Equal("Hall", Engine.sceneName);
		Do("click hallItem(Clone)", "server join {'name':'Sảnh Tiến Lên','groupId':'lobby'}", "click btnExit");
		// Exiting the lobby sends exactly one leave request, for the lobby room, and returns to
		// the hall.
		Assert.Equal("LeaveRoomRequest Sảnh Tiến Lên", GameServer.Requests.Single(r => r.ToString().StartsWith("LeaveRoomRequest")).ToString());
		Assert.Equal("Hall", Engine.sceneName);
	}

	[Fact]
	public void CodeStringPairsOpenGamesAndFeatures()
	{
		// Read in pairs as 00 01 01 05 06 14 nt zz, the numeric pairs give open games 1, 5, 6 and
		// 14, with the repeated 01 listed once.
		Game.lstEF = "0001010506" + "14nt" + "zz";
		Load(ESceneName.Hall);
		Do("server extension {'command':1,'rooms':[{'gameId':5,'name':'Ba Cây'},{'gameId':6,'name':'Liêng','webview_url':'https://lieng.example'},"
			+ "{'gameId':14,'name':'Sâm','isSolo':true},{'gameId':3,'name':'Xì Tố'},{'gameId':1,'name':'Tiến Lên'}]}", "wait 0.5");

		Assert.Equal(new[] { 1, 5, 6, 14 }, Game.lstOpenGameID);
		// Game 3 is not open and is missing from the grid; the listed rooms keep the order the
		// server sent them in.
		Assert.Equal(new[] { "Liêng", "Sâm", "Tiến Lên" }, GameObject.Find("gridParent").GetComponentsInChildren<HallItem>().Select(t => t.txtName.text));
		Assert.True(Shown("btnRecharge") && Shown("BtnChonGame"));
		Assert.False(Shown("btnMail") || Shown("BtnChonGame/Button") || Shown("ui_event") || Shown("buttonSlotGame"));
		Assert.False(Game.adps);
		Assert.True(Game.adt && Game.ammg && Game.ahe);
	}
}
