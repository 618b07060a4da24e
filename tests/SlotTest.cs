/*
 * Plays the Mỹ Nhân slot game end to end through host commands: the game value that builds the
 * reels, bet-line choice, a spin with its awards, win lines and auto-spin, the history cap, the
 * lucky-box popup, jar values, the award table, sound toggles with the history and top lists, and
 * leaving or being removed from the room. OpenSlot reaches the game from the hall as a player does
 * and then feeds the game value. Finish and Spin hold the round-end and spin messages that several
 * tests share, and View and Symbols read the reels.
 */
using System.Linq;
using Sfs2X;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlotTest : EngineTest
{
	/// <summary>
	/// The two money awards carry ratios 5 and 10, which the history row reports as x15, and
	/// moneyExchange 5000 shows as +5,000.
	/// </summary>
	const string Finish = "server extension {'command':5,'time':3000,'freeTurnSize':2,'player':{'moneyExchange':5000},'awards':[{'pot':1,'ratio':5,'awardType':'money'},"
		+ "{'pot':3,'ratio':10,'awardType':'money'},{'pot':2,'ratio':50,'awardType':'jar'},{'pot':4,'ratio':20,'awardType':'jar'},{'pot':5,'ratio':2,'awardType':'free_turn'}]}";
	/// <summary>
	/// Fifteen symbol ids; the reel items take them from the first item on, so the first eight
	/// names are s1000_1 to s1000_7 and then s1000_1 again.
	/// </summary>
	const string Spin = "server extension {'command':20,'action':1,'gameState':2,'result':[1,2,3,4,5,6,7,1,2,3,4,5,6,7,1]}";

	static GamePlayMyNhanView View { get { return Object.FindObjectOfType<GamePlayMyNhanView>(); } }

	/// <summary>
	/// The slot game as the player reaches it: the hall's tile, the slot lobby's room, then the
	/// server's full game update.
	/// </summary>
	static void OpenSlot(long betting = 1000)
	{
		// The manager's static instance is cleared before each entry, so a later visit in the same
		// test does not pick up the earlier one.
		GamePlayBase<GamePlayMyNhanManager>._instance = null;
		Load(ESceneName.Hall);
		// The last server command is the game value, whose betting sets the stake and the sprite
		// prefix; 1000 gives names starting with s1000_.
		Do("server extension {'command':1,'rooms':[{'gameId':8,'name':'Mỹ Nhân','scene':'MyNhan'}]}", "click slotItem(Clone)", "server join {'name':'Sảnh Mỹ Nhân','groupId':'lobby'}", "server join {'name':'Mỹ Nhân','groupId':'8'}",
			"server extension {'command':3,'currency':'IP','betting':" + betting + "}", "wait 1");
	}

	static string[] Symbols(int from, int to)
	{
		// Returns the sprite names of lst_items from index from up to, but not including, index
		// to.
		return View.lst_items.Skip(from).Take(to - from).Select(i => i.sprite.name).ToArray();
	}

	[Fact]
	public void GameValueBuildsTheReels()
	{
		OpenSlot();
		// Nine lines at 1,000 each give a total bet of 9,000.
		Assert.Equal(("1,000,000", "1,000", "9", "9,000"), (Text("txtMyMoney"), Text("txtBetting"), Text("txtNumCuaDat"), Text("txtTotalBet")));
		// There are 140 reel items, and each reel holds 28 children.
		Assert.Equal(140, View.lst_items.Count);
		Assert.Equal("IP", GamePlayMyNhanManager.Instance.currency);
		Assert.All(View.cac_cot_items, reel => Assert.Equal(28, reel.transform.childCount));
		Assert.All(Symbols(0, 140), name => Assert.StartsWith("s1000_", name));

		// A new game value of 10,000 re-skins only items 15 to 29 and raises the total to 9 ×
		// 10,000 = 90,000.
		Do("server extension {'command':3,'currency':'IP','betting':10000}", "wait 1");
		Assert.All(Symbols(15, 30), name => Assert.StartsWith("s10000_", name));
		Assert.All(Symbols(0, 15).Concat(Symbols(30, 140)), name => Assert.StartsWith("s1000_", name));
		Assert.Equal("90,000", Text("txtTotalBet"));
	}

	[Fact]
	public void BetLinesAreChosenAndCounted()
	{
		OpenSlot();
		Do("click btnChonDong", "click btnChan", "click btnCloseChonDong", "wait 1");
		Assert.Equal(("4", "4,000"), (Text("txtNumCuaDat"), Text("txtTotalBet")));
		Do("click btnChonDong", "click btnLe", "click 1", "click 2", "click btnCloseChonDong", "wait 1");
		Assert.Equal(("5", "5,000"), (Text("txtNumCuaDat"), Text("txtTotalBet")));
		// Clicking 2, 4, 6 and 8 after btnChan leaves no line chosen, so auto-spin is refused with
		// a message, keeps its label and sends no spin request.
		Do("click btnChonDong", "click btnChan", "click 2", "click 4", "click 6", "click 8", "click btnCloseChonDong", "click btnTuQuay");
		Assert.Equal("Bạn phải chọn dòng cược trước khi quay.", UIManager.Instance.txtMessage.text);
		Assert.Equal("TỰ QUAY", Text("txtTuQuay"));
		Assert.DoesNotContain(GameServer.Requests, r => r.ToString().StartsWith("StartGPNuoiGaModel"));
		Do("click btnChonDong", "click btnAll", "click btnCloseChonDong", "wait 1");
		Assert.Equal("9", Text("txtNumCuaDat"));
	}

	[Fact]
	public void SpinShowsTheResultAndEndsTheRound()
	{
		OpenSlot();
		Do("click btnQuay");
		// The spin request carries the stake, the nine chosen pots and the currency, and the spin
		// button stays disabled after the reply.
		Assert.Equal("StartGPNuoiGaModel in Mỹ Nhân {command: 20, action: 1, betting: 1000, pots: [1, 2, 3, 4, 5, 6, 7, 8, 9], currency: \"IP\"}", Last());
		Do(Spin);
		Assert.Equal(new[] { "s1000_1", "s1000_2", "s1000_3", "s1000_4", "s1000_5", "s1000_6", "s1000_7", "s1000_1" }, Symbols(0, 8));
		Assert.False(View.btnQuay.interactable);
		Do("wait 5", Finish, "wait 0.5");
		Assert.Equal("+5,000", Text("lblMoneyExchange"));
		Assert.Equal("Bạn nhận được 2 lượt quay miễn phí", Text("txtAwardFreeTurn"));
		Assert.True(Shown("effectNoHuNode") && Shown("freeTurnNode") && View.particle.isPlaying);
		Assert.Equal("BẠN CÒN 2 LƯỢT QUAY MIỄN PHÍ", Text("freeTurnText"));
		Do("wait 1.5");
		Assert.True(Shown("winLine1/Line"));
		Assert.False(Shown("winLine3/Line"));
		Assert.Equal("5,000", Text("txtMoneyWin"));
		string[] row = GamePlayMyNhanManager.Instance.results.Single();
		// The checked history fields are the round number, the stake with its currency, the money
		// change and the award text.
		Assert.Equal(("1", "1,000 IP", "+5,000", "x15 mức cược + 20% Hũ"), (row[0], row[2], row[3], row[4]));
		Do("wait 5");
		Assert.True(Shown("winLine1/Line") && Shown("winLine5/Line") && !Shown("winLine6/Line"));
		Assert.False(View.btnQuay.interactable);
		Do("wait 3");
		// The spin button comes back between 7 and 10 seconds after the round-end message with
		// time 3000.
		Assert.True(View.btnQuay.interactable);

		int spins = GameServer.Requests.Count;
		// Auto-spin sends one spin on the click and another after a round ends with time 1000, so
		// two requests are added; a later command-8 message leads to one more.
		Do("click btnTuQuay", Spin, "wait 5", "server extension {'command':5,'time':1000,'player':{'moneyExchange':0},'awards':[]}", "wait 3");
		Assert.Equal(spins + 2, GameServer.Requests.Count);
		Do("server extension {'command':8}", "wait 5");
		Assert.Equal(spins + 3, GameServer.Requests.Count);
	}

	[Fact]
	public void HistoryKeepsTheLast215Rounds()
	{
		OpenSlot();
		for (int i = 0; i < 215; i++)
		{
			GamePlayMyNhanManager.Instance.results.Add(new[] { "old" + i });
		}
		Do(Finish);
		Assert.Equal(215, GamePlayMyNhanManager.Instance.results.Count);
		Assert.Equal("old1", GamePlayMyNhanManager.Instance.results[0][0]);
		Assert.Equal("216", GamePlayMyNhanManager.Instance.results[214][0]);
	}

	[Fact]
	public void LuckyBoxesOpenWhilePicksRemain()
	{
		OpenSlot();
		// A lucky_coffer award with ratio 2 grants two box picks.
		Do("click btnQuay", Spin, "wait 5", "server extension {'command':5,'time':3000,'player':{'moneyExchange':0},'awards':[{'pot':1,'ratio':2,'awardType':'lucky_coffer'}]}", "wait 0.1");
		Assert.Equal("Bạn nhận được 2 hộp quà may mắn", Text("txtAwardLuckyCoffer"));
		Do("wait 2");
		PopupMoHop popup = View.popupMoHop;
		Assert.Equal(24, popup.lstCoffer.Count);
		Assert.Equal("Bạn còn 2 hộp quà!", Text("txt_chuc_mung"));
		Engine.Click(popup.lstCoffer[0].gameObject);
		Assert.Equal("ActionSendOpentCoffer in Mỹ Nhân {command: 20, action: 3, id: 0}", Last());
		// Opening box 0 with ratio 5 at stake 1000 shows 5 x 1000 and lowers the picks to 1; the
		// spin button stays disabled while the popup is open.
		Do("server extension {'command':20,'action':3,'summary':{'moneyExchange':5000},'results':[{'id':0,'ratio':5,'awardType':'money'}]}", "wait 5");
		Assert.Equal("5 x 1000", popup.lstCoffer[0].txtQua.text);
		Assert.Equal("Bạn còn 1 hộp quà!", Text("txt_chuc_mung"));
		Assert.False(View.btnQuay.interactable);
		Engine.Click(popup.lstCoffer[1].gameObject);
		Do("server extension {'command':20,'action':3,'results':[{'id':1,'awardType':'none'}]}");
		int sent = GameServer.Requests.Count;
		// With no picks left, a third click sends nothing and the message shows; the popup closes
		// after two seconds and spinning is allowed again.
		Engine.Click(popup.lstCoffer[2].gameObject);
		Assert.Equal(sent, GameServer.Requests.Count);
		Assert.True(Shown("PopupMoHop/message"));
		Assert.Equal("Chúc bạn may mắn\nlần sau", popup.lstCoffer[1].txtQua.text);
		Do("wait 2");
		Assert.False(Shown("PopupMoHop"));
		Assert.True(View.btnQuay.interactable);
	}

	[Fact]
	public void JarsComeFromTheWebAndTheServer()
	{
		OpenSlot();
		// Jar values start from the web data; the XU update leaves jar1000 at 12,500,000, while
		// the IP update sets it to 13,000,000.
		Assert.Equal(new[] { "1,250,000", "12,500,000", "125,000,000" }, new[] { "jar100", "jar1000", "jar10000" }.Select(Text));
		Do("server extension {'command':7,'currency':'XU','money':1,'extraParams':{'betting':1000}}", "wait 1");
		Assert.Equal("12,500,000", Text("jar1000"));
		Do("server extension {'command':7,'currency':'IP','money':13000000,'extraParams':{'betting':1000}}", "wait 1");
		Assert.Equal("13,000,000", Text("jar1000"));
	}

	[Fact]
	public void AwardTableFillsItsRows()
	{
		OpenSlot();
		Do("click btnBangThuong");
		Assert.Equal("RequestUpdateRewardModel in Mỹ Nhân {command: 20, action: 9}", Last());
		// Each award line reads number: ratio type, and the row's image uses the current stake's
		// sprite for symbol 3.
		Do("server extension {'command':20,'action':9,'itemsInfo':[{'id':3,'awards':[{'number':3,'ratio':5,'awardType':'money'},{'number':5,'ratio':30,'awardType':'jar'}]}]}");
		Assert.Equal("s1000_3", GameObject.Find("award3/imgItem").GetComponent<Image>().sprite.name);
		Assert.Equal("3: 5 money\n5: 30 jar\n", Text("award3/txtAward"));
	}

	[Fact]
	public void MenuSwitchesSoundAndShowsHistoryAndTop()
	{
		OpenSlot();
		// Switching toggleAudio after a round stops sound lines from reaching the console on later
		// clicks.
		Do("click btnQuay", Spin, "wait 5", Finish, "wait 1", "click toggleAudio");
		int lines = console.ToString().Length;
		Do("click btnQuay");
		Assert.DoesNotContain("[sound]", console.ToString().Substring(lines));
		Do("click btnHistory", "click btnTop");
		// The history shows the round from the earlier spin, and the top entries come from the web
		// as rank, name and amount.
		Assert.StartsWith("1 | ", Text("ui_history_big_slot/txtHistory"));
		Assert.EndsWith(" | 1,000 IP | +5,000 | x15 mức cược + 20% Hũ", Text("ui_history_big_slot/txtHistory"));
		Assert.Equal("1. lan 52,000,000\n2. minh 31,500,000\n3. tuan 9,800,000\n", Text("ui_top_big_slot/txtTop"));

		OpenSlot();
		Assert.True(GameObject.Find("toggleAudio").GetComponent<Toggle>().isOn);
		Assert.False(GameObject.Find("toggleMusic").GetComponent<Toggle>().isOn);
		// With the web host pointing at a missing folder, the top list cannot load and a message
		// says so.
		ServerWeb.host = "file:///nowhere/";
		Do("click btnTop");
		Assert.Equal("Chưa cập nhật bảng xếp hạng", UIManager.Instance.txtMessage.text);
	}

	[Fact]
	public void LeaveAndServerNotices()
	{
		OpenSlot();
		Do("click btnQuit");
		// Quitting mid-game asks for confirmation; cancel closes the box, Escape reopens it, and
		// OK sends the leave request while the scene stays until the server's join.
		Assert.StartsWith("Bạn thoát phòng khi đang chơi sẽ bị xử thua.", UIManager.Instance.txtConfirm.text);
		Do("click btnCancel", "key Escape", "click btnOk");
		Assert.Equal("LeaveRoomRequest Mỹ Nhân", Last());
		Assert.Equal("MyNhan", Engine.sceneName);
		UIManager.Instance.openWindow("ui_player_info");
		Do("server extension {'command':20,'action':77}", "server extension {'command':2,'content':'Cảnh báo'}");
		Assert.Equal("Cảnh báo", UIManager.Instance.txtMessage.text);
		// Removing another user closes the open player info without a new leave request; removing
		// player1, this player, shows the message and sends a second one.
		Do("server extension {'command':6,'msg':'lan bị mời ra','userName':'lan'}");
		Assert.False(Shown("ui_player_info"));
		Assert.Equal("LeaveRoomRequest Mỹ Nhân", Last());
		Do("server extension {'command':6,'msg':'Bạn bị mời ra','userName':'player1'}");
		Assert.Equal("Bạn bị mời ra", UIManager.Instance.txtMessage.text);
		Assert.Equal(2, GameServer.Requests.Count(r => r.ToString() == "LeaveRoomRequest Mỹ Nhân"));
		// Joining a lobby group loads LobbySlot and leaves the manager instance cleared.
		Do("server join {'name':'Sảnh','groupId':'1'}");
		Assert.Equal("LobbySlot", Engine.sceneName);
		Assert.Null(GamePlayBase<GamePlayMyNhanManager>._instance);
	}
}
