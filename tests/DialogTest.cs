/*
 * Drives the game's dialogs through the test engine and checks both their on-screen state and what
 * they send: the invite list, the hall's money-to-xu exchange, the loading overlay's timeout, the
 * timed gift-box popup, currency-name labels, and the shared button sound and font. Each test sets
 * state through the game's singletons, runs frames or host commands such as click, type and wait,
 * and then reads texts, scene objects, recorded server requests or the captured console.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MVC.entrance.gate;
using MVC.interfaces;
using Sfs2X;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogTest : EngineTest
{
	[Fact]
	public void InviteSendsTheSelectedPlayers()
	{
		// Two players share a web avatar and the third has an empty one, so the test can check
		// that an empty avatar leaves the row's texture null.
		string avatar = ServerWeb.host + "avatar.png";
		ManagerSingleton<InviteManager>.Instance.SetData(new[]
		{
			new PlayerModel { userName = "lan", money = 5000, avatar = avatar },
			new PlayerModel { userName = "minh", money = 7000, avatar = avatar },
			new PlayerModel { userName = "tuan", money = 9000, avatar = "" }
		});
		UIManager.Instance.openWindow(ViewName.INVITE_UI);
		// One frame lets the window build its rows from the data set above before they are looked
		// up.
		Engine.RunFrame();
		InviteItem[] rows = GameObject.Find("ui_invite/grid").GetComponentsInChildren<InviteItem>();
		Assert.Equal(new[] { "lan 5000", "minh 7000", "tuan 9000" }, rows.Select(r => r.txtUserName.text + " " + r.txtMoney.text));
		Assert.Equal("avatar.png", rows[1].ImgAvatar.texture.name);
		Assert.Null(rows[2].ImgAvatar.texture);

		// Row 2 is clicked twice, so its second click deselects it; rows 0 and 1 stay chosen, and
		// the single request lists just those two names.
		Engine.Click(rows[0].gameObject);
		Engine.Click(rows[2].gameObject);
		Engine.Click(rows[2].gameObject);
		Engine.Click(rows[1].gameObject);
		Do("click ui_invite/btnInvite");
		Assert.Equal("InviteAction {command: 0, action: 0, userNames: [\"lan\", \"minh\"]}", GameServer.Requests.Single().ToString());
		// Sending the invite closes the window, and the exit button closes a reopened one the same
		// way.
		Assert.Null(GameObject.Find(ViewName.INVITE_UI));
		UIManager.Instance.openWindow(ViewName.INVITE_UI);
		Do("click ui_invite/btnExit");
		Assert.Null(GameObject.Find(ViewName.INVITE_UI));
	}

	[Fact]
	public void ExchangeFromTheHall()
	{
		Load(ESceneName.Hall);
		Do("click btnExchange", "wait 0.1");
		// The rate label reads 1 : 10, and the starting balances are 1,000,000 money and 5,000 xu.
		Assert.Equal(("1 : 10", "1,000,000", "5,000"), (Text("txtRate"), Text("ui_exchange/txtMoney"), Text("ui_exchange/txtXu")));
		// The non-numeric and empty amounts are both refused, so the money is still 1,000,000
		// after both clicks.
		Do("type inputAmount abc", "click ui_exchange/btnExchange", "type inputAmount", "click ui_exchange/btnExchange", "wait 0.1");
		Assert.Equal(1000000, Game.userInfo.money);
		Do("type inputAmount 10000", "click ui_exchange/btnExchange", "wait 0.1");
		Assert.Contains("[web] POST api/exchange/ip-to-xu {username: player1, amount: 10000}\n", console.ToString());
		// Exchanging 10,000 at 1 : 10 takes money from 1,000,000 to 990,000 and xu from 5,000 to
		// 6,000, and the hall's own money label follows.
		Assert.Equal((990000, 6000), (Game.userInfo.money, Game.userInfo.xu));
		Assert.Equal(("990,000", "6,000"), (Text("ui_exchange/txtMoney"), Text("ui_exchange/txtXu")));
		Assert.Equal("990,000", Text("userInfo/txtMoney"));

		// Points the web host at a temp folder whose api/exchange/ip-to-xu file answers with
		// status "0", so the exchange is refused, its message is shown and the money stays
		// unchanged.
		string web = Path.Combine(Path.GetTempPath(), "refusing", "web");
		Directory.CreateDirectory(Path.Combine(web, "api", "exchange"));
		File.WriteAllText(Path.Combine(web, "api", "exchange", "ip-to-xu"), "{\"status\":\"0\",\"message\":\"Không đủ IP\"}");
		ServerWeb.host = new System.Uri(web).AbsoluteUri + "/";
		Do("click ui_exchange/btnExchange", "wait 0.1");
		Assert.Equal("Không đủ IP", UIManager.Instance.txtMessage.text);
		Assert.Equal(990000, Game.userInfo.money);
	}

	[Fact]
	public void LoadingTimesOut()
	{
		bool called = false;
		Loading loading = Singleton<Loading>.Instance;
		loading.Show("Đang tải", () => called = true);
		// The overlay is still shown at 9.9 seconds and times out at 10, running the callback; a
		// timeout without a callback shows the no-response message instead.
		Do("wait 9.9");
		Assert.True(loading.gameObject.activeSelf);
		Assert.Equal("Đang tải", loading.txt.text);
		Do("wait 0.1");
		Assert.True(called);
		Assert.False(loading.gameObject.activeSelf);
		Assert.False(UIManager.Instance.messageBox.activeSelf);
		loading.Show();
		Do("wait 10");
		Assert.StartsWith("Không có phản hồi từ máy chủ", UIManager.Instance.txtMessage.text);
		Assert.False(loading.gameObject.activeSelf);
	}

	class Probe : ViewMediator
	{
		public readonly List<uint> got = new List<uint>();
		/// <summary>
		/// Registers as mediator 901 and records the ids of the two notifications it listens for,
		/// in the order they arrive.
		/// </summary>
		public Probe() : base(901, null) { }
		public override IList<uint> listReferNotification() { return new List<uint> { 122, 265 }; }
		public override void handleNotification(INotification notification) { got.Add(notification.notifyId); }
	}

	[Fact]
	public void TimedBoxPopupCountsDownAndCloses()
	{
		GamePlayNuoiGaView game = null;
		Engine.Build(() => game = new GameObject("NuoiGa").AddComponent<GamePlayNuoiGaView>());
		game.countCoffer = 3;
		game.timeCoffer = 4000;
		// The popup is expected to clear this flag when it closes.
		Game.isRegisOut = true;
		Probe probe = new Probe();
		Gate.instance.registerMediator(probe);
		UIManager.Instance.openWindow("ui_dap_hop");
		Do("wait 1.1");
		Transform popup = GameObject.Find("ui_dap_hop").transform;
		Assert.Equal(24, game.lstCoffer.Count);
		// Box 7 of the 24 sits at (320, -130), and the boxes are parented to the popup itself.
		Assert.Equal((320f, -130f), (game.lstCoffer[7].transform.localPosition.x, game.lstCoffer[7].transform.localPosition.y));
		Assert.Same(popup, game.lstCoffer[23].transform.parent);
		Assert.Equal(("3", "Bạn còn 3 hộp quà!"), (Text("txt_time"), Text("ui_dap_hop/txt_chuc_mung")));
		// Nothing has arrived by 9.9 seconds after opening; by 10.1 seconds both notifications
		// have come in order and the popup has closed.
		Do("wait 8.8");
		Assert.Empty(probe.got);
		Do("wait 0.2");
		Assert.Equal(new uint[] { 122, 265 }, probe.got);
		Assert.Null(GameObject.Find("ui_dap_hop"));
		Assert.False(Game.isRegisOut);
	}

	[Fact]
	public void CurrencyLabelsTakeTheConfiguredNames()
	{
		SttModel names = Game.stt;
		names.currentNameIP = "Pi";
		names.currentNameXu = "Vàng";
		names.currentLongNameIP = "Pi xanh";
		names.currentLongNameXu = "Vàng ròng";
		ChangeTextIPtoOther[] labels = null;
		Engine.Build(() =>
		{
			Transform root = new GameObject("labels").transform;
			labels = new[] { "Nạp IP, đổi Xu", "Pi ip XU", "IP", "Xu", "xu" }.Select((text, i) => Scenes.Label(root, "label" + i, text).gameObject.AddComponent<ChangeTextIPtoOther>()).ToArray();
		});
		// Label 1 takes the long names while its lowercase ip stays; labels 2 and 3, set full,
		// become the short names; label 4 has no flags and its lowercase xu is left as it is.
		labels[1].isVietTat = true;
		labels[2].isSetFull = labels[3].isSetFull = labels[3].isXu = true;
		labels[3].isVietTat = true;
		Engine.RunFrame();

		Assert.Equal(new[] { "Nạp Pi, đổi Vàng", "Pi xanh ip Vàng ròng", "Pi", "Vàng", "xu" }, labels.Select(l => l.GetComponent<Text>().text));
	}

	[Fact]
	public void ButtonsClickAndTextsTakeTheGameFont()
	{
		Load(ESceneName.Hall);
		Do("click btnRank");
		// A button click is expected to log the click sound, and texts are expected to use the
		// game-font font.
		Assert.Contains("[sound] button_click\n", console.ToString());
		Assert.Equal("game-font", GameObject.Find("userInfo/txtMoney").GetComponent<Text>().font.name);
	}
}
