/*
 * Exercises the table lobby and the slot lobby reached from the hall: the requests sent on entry,
 * table rows kept current from lobby-room notifications, joining or creating a table and each way
 * that can fail, server announcements, invitations, and code-string updates pushed by the server.
 * OpenLobby clicks a hall tile and feeds the lobby join, AddTable posts a table through the gate,
 * and Tables reads each row as name and player count. Md5 lets a test sign a code string the way
 * the announcement's check expects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MVC.entrance.gate;
using MVC.interfaces;
using Sfs2X;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LobbyTest : EngineTest
{
	static bool Sent(string request)
	{
		return GameServer.Requests.Any(r => r.ToString() == request);
	}

	/// <summary>
	/// The hall's tile of a game, then the server's join to that game's lobby room.
	/// </summary>
	static void OpenLobby(string tile = "hallItem(Clone)")
	{
		Load(ESceneName.Hall);
		Do("server extension {'command':1,'rooms':[{'gameId':1,'name':'Tiến Lên','scene':'TLMN'},{'gameId':8,'name':'Mỹ Nhân','scene':'MyNhan'}]}",
			"click " + tile, "server join {'name':'Sảnh','groupId':'lobby'}");
		// The extra frame after the join lets the lobby scene finish building before a test looks
		// it up.
		Engine.RunFrame();
	}

	/// <summary>
	/// Every table starts at 1 of 4 players, so its row reads like Bàn 5 1/4.
	/// </summary>
	static void AddTable(int id, long betting)
	{
		Gate.instance.sendNotification(notify.ADD_LOBBY_ROOM, new LobbyRoom { id = id, name = "Bàn " + id, betting = betting, players = 1, maxPlayers = 4 });
	}

	static List<string> Tables()
	{
		// Each row is the table name, a space, and its players/max text.
		return GameObject.Find("tableParent").GetComponentsInChildren<TableItem>().Select(t => t.txtName.text + " " + t.txtPlayers.text).ToList();
	}

	[Fact]
	public void OpenTheTableLobby()
	{
		OpenLobby();
		// Entering the table lobby of game 1 sends commands 2, 3 and 4, in that order.
		Assert.Equal(new[] { "CommandRequest {command: 2, action: 0, gameId: 1}", "CommandRequest {command: 3, action: 0, gameId: 1}", "CommandRequest {command: 4, action: 0, gameId: 1}" },
			GameServer.Requests.TakeLast(3).Select(r => r.ToString()));
		Game.userInfo.money = 777;
		Gate.instance.sendNotification(notify.UPDATE_PLAYER);
		AddTable(1, 1000);
		AddTable(2, 5000);
		AddTable(3, 5000);
		// Table 2 is updated to 3/4 and table 3 is removed, so two rows remain.
		Gate.instance.sendNotification(notify.UPDATE_LOBBY_ROOM, new LobbyRoom { id = 2, name = "Bàn 2", betting = 5000, players = 3, maxPlayers = 4 });
		Gate.instance.sendNotification(notify.REMOVE_LOBBY_ROOM, 3);
		Do("server extension {'command':3,'result':[{'currency':'IP','bettingValues':[1000,5000]},{'currency':'XU','bettingValues':[100]}]}",
			"server chat {'sender':'lan','message':'chào'}");

		Assert.Equal("777", Text("Lobby/txtMoney"));
		// Betting values are grouped by currency, one line each, with thousands separators.
		Assert.Equal("IP: 1,000, 5,000\nXU: 100", Text("txtBettings"));
		Assert.Equal("lan: chào\n", Text("txtChat"));
		Assert.Equal(new[] { "Bàn 1 1/4", "Bàn 2 3/4" }, Tables());
		// Searching for 5000 keeps only tables with that stake; table 3 had it too but was already
		// removed.
		Do("type inputBetting 5000", "click btnSearch");
		Assert.Equal(new[] { "Bàn 2 3/4" }, Tables());
	}

	[Fact]
	public void JoinATableOrHaveItRefused()
	{
		OpenLobby();
		AddTable(5, 1000);
		// Each row owns a loading child that shows while a join is pending; a command-10 or
		// command-11 reply, or a 10-second wait, hides it again and shows a message.
		GameObject loading = GameObject.Find("tableItem(Clone)").transform.Find("loading").gameObject;
		Do("click tableItem(Clone)");
		Assert.True(loading.activeSelf);
		Assert.Equal("Bàn 5", loading.GetComponentInChildren<Text>().text);
		Assert.Equal("SendJoinRoom {command: 0, action: 0, gameId: 1, roomId: 5, pass: \"\"}", Last());
		Do("server extension {'command':10,'message':'Không đủ tiền'}");
		Assert.False(loading.activeSelf);
		Assert.Equal("Không đủ tiền", UIManager.Instance.txtMessage.text);
		Do("click tableItem(Clone)", "server extension {'command':11,'result':0,'message':'Bạn đang chơi'}");
		Assert.False(loading.activeSelf);
		Assert.Equal("Bạn đang chơi", UIManager.Instance.txtMessage.text);
		Do("click tableItem(Clone)", "wait 10");
		Assert.False(loading.activeSelf);
		Assert.StartsWith("Không có phản hồi", UIManager.Instance.txtMessage.text);

		Do("click btnQuickGame");
		Assert.Equal("QuickGameRequest {command: 0, action: 0}", Last());
		// The CREATE_ROOM body is an array of game id, name, password, betting as a long, max
		// players and play mode as a byte, and the request repeats it field by field.
		Gate.instance.sendNotification(notify.CREATE_ROOM, new object[] { 1, "Bàn mới", "", 5000L, 4, (byte)1 });
		Assert.Equal("CreateRoomRequest {command: 0, action: 0, gameId: 1, name: \"Bàn mới\", pass: \"\", betting: 5000, maxPlayers: 4, kieuChoi: 1}", Last());
		// A join error shows its message; a later join to group 1 loads the game's TLMN scene.
		Do("server joinerror {'message':'Bàn đã đầy'}");
		Assert.Equal("Bàn đã đầy", UIManager.Instance.txtMessage.text);
		Do("server join {'name':'Bàn 5','groupId':'1'}");
		Assert.Equal("TLMN", Engine.sceneName);
	}

	/// <summary>
	/// Mediator 900 records each RUNNING_MESSAGE body; the test removes it by that id once the
	/// announcements are fed.
	/// </summary>
	class Running : ViewMediator
	{
		public readonly List<object> got = new List<object>();
		public Running() : base(900, null) { }
		public override IList<uint> listReferNotification() { return new List<uint> { notify.RUNNING_MESSAGE }; }
		public override void handleNotification(INotification notification) { got.Add(notification.body); }
	}

	static string Md5(string text)
	{
		// Lowercase hex MD5 of the UTF-8 bytes, two hex digits per byte, 32 characters in all.
		return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
	}

	[Fact]
	public void ServerAnnouncements()
	{
		OpenLobby();
		Running running = new Running();
		Gate.instance.registerMediator(running);
		// Display type 1 goes to the message box, type 2 becomes a RUNNING_MESSAGE notification
		// carrying a RunningMessageModel, and type 3 replaces lstEF and the web button's label and
		// URL when ch equals the MD5 of tn.
		Do("server extension {'command':13,'displayType':1,'content':'Bảo trì'}",
			"server extension {'command':13,'displayType':2,'content':'Chúc mừng','target':'lobby','targetId':'7','times':3,'isIngame':true}",
			"server extension {'command':13,'displayType':3,'content':\"{'ch':'" + Md5("0108") + "','tn':'0108','wb':{'label':'Nạp','url':'https://pay.example'}}\"}");
		Gate.instance.removeMediator(900);

		Assert.Equal("Bảo trì", UIManager.Instance.txtMessage.text);
		RunningMessageModel model = (RunningMessageModel)running.got.Single();
		Assert.Equal(("Chúc mừng", "lobby", "7", 3, true), (model.content, model.target, model.targetId, model.number, model.isIngame));
		Assert.Equal("0108", Game.lstEF);
		Assert.Equal(("Nạp", "https://pay.example"), (Game.btnWN, Game.btnWU));
		// A type-3 update without wb still replaces the code string.
		Do("server extension {'command':13,'displayType':3,'content':\"{'ch':'" + Md5("0109") + "','tn':'0109'}\"}");
		Assert.Equal("0109", Game.lstEF);
	}

	[Fact]
	public void AnInvitationJoinsTheInvitedRoom()
	{
		OpenLobby();
		// An invitation asks for confirmation; accepting it joins room 9 of the current game 1
		// with the invitation's password.
		Do("server extension {'command':12,'message':'lan mời bạn','roomId':9,'pass':'123'}");
		Assert.Equal("lan mời bạn", UIManager.Instance.txtConfirm.text);
		Do("click btnOk");
		Assert.Equal("SendJoinRoom {command: 0, action: 0, gameId: 1, roomId: 9, pass: \"123\"}", Last());
	}

	[Fact]
	public void OpenTheSlotLobbyAndJoinAStake()
	{
		// The code string is saved here so the test can show that a type-3 update with a wrong ch
		// leaves it untouched.
		string code = Game.lstEF;
		OpenLobby("slotItem(Clone)");
		Assert.Equal("LobbySlot", Engine.sceneName);
		Assert.Equal("CommandRequest {command: 3, action: 0, gameId: 8}", Last());
		Assert.Equal(("player1", "1,000,000"), (Text("LobbySlot/txtName"), Text("LobbySlot/txtMoney")));
		// Although XU comes first, the stake buttons show the IP values, and only the first three
		// of the four: 1,000, 5,000 and 10,000.
		Do("server extension {'command':3,'result':[{'currency':'XU','bettingValues':[100,200]},{'currency':'IP','bettingValues':[1000,5000,10000,50000]}]}");
		Assert.Equal(new[] { "1,000", "5,000", "10,000" }, new[] { 0, 1, 2 }.Select(i => Text("btnBetting" + i + "/txtBetting")));
		// Button 2 joins at 10,000 IP; the free room joins at the first XU value, 100.
		Do("click btnBetting2");
		Assert.Equal("SendJoinRoomBetting {command: 0, action: 0, gameId: 8, betting: 10000, currency: \"IP\", isSolo: false}", Last());
		Do("click btnFreeRoom");
		Assert.Equal("SendJoinRoomBetting {command: 0, action: 0, gameId: 8, betting: 100, currency: \"XU\", isSolo: false}", Last());
		Do("server extension {'command':10,'message':'Không đủ tiền'}",
			"server extension {'command':13,'displayType':3,'content':\"{'ch':'bad','tn':'0108','wb':null}\"}");
		Assert.Equal("Không đủ tiền", UIManager.Instance.txtMessage.text);
		Assert.Equal(code, Game.lstEF);
		Do("server extension {'command':13,'displayType':3,'content':\"{'ch':'" + Md5("0110") + "','tn':'0110'}\"}");
		Assert.Equal("0110", Game.lstEF);
		// Escape leaves the lobby room and returns to the hall.
		Do("key Escape");
		Assert.True(Sent("LeaveRoomRequest Sảnh"));
		Assert.Equal("Hall", Engine.sceneName);

		// From the slot lobby, a join to group 8 loads the MyNhan scene.
		Do("click slotItem(Clone)", "server join {'name':'Sảnh','groupId':'lobby'}", "server join {'name':'Mỹ Nhân 1000','groupId':'8'}");
		Assert.Equal("MyNhan", Engine.sceneName);
	}
}
