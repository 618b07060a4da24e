/*
 * Exercises the plumbing under the games. Covered are notification routing through Gate, the
 * command queue in GamePlayBase, and model reading and writing in SFSDataModelFactory. Also
 * covered are event and request routing in NetworkEngine, the confirm dialog and named windows in
 * UIManager, and checksum and chip formatting in Utility.Convert. Small nested types act as a
 * mediator, a game and a room handler, and each records every call that reaches it. Each test
 * drives the code with server events fed through GameServer, with clicks or with direct calls,
 * then compares what was recorded.
 */
using System.Collections.Generic;
using MVC.entrance.gate;
using MVC.interfaces;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using Xunit;

public class CoreTest : EngineTest
{
	/// <summary>
	/// Listens for notification ids 1 and 2 only, and records the id of each notification it
	/// handles.
	/// </summary>
	class Probe : ViewMediator
	{
		public readonly List<uint> got = new List<uint>();
		public Probe(uint id) : base(id, null) { }
		public override IList<uint> listReferNotification() { return new List<uint> { 1, 2 }; }
		public override void handleNotification(INotification notification) { got.Add(notification.notifyId); }
	}

	[Fact]
	public void GateReachesOnlyTheMediatorsListingTheId()
	{
		// replaced and second share id 501, so registering second takes the place of replaced;
		// replaced must end up with nothing.
		Probe first = new Probe(500), replaced = new Probe(501), second = new Probe(501);
		Gate.instance.registerMediator(first);
		Gate.instance.registerMediator(replaced);
		Gate.instance.registerMediator(second);
		// Trace: 1 reaches first and second, 3 reaches nobody because no probe lists it, and after
		// 500 is removed 2 reaches only second. The result is first [1] and second [1, 2].
		Gate.instance.sendNotification(1);
		Gate.instance.sendNotification(3);
		Gate.instance.removeMediator(500);
		Gate.instance.sendNotification(2, "body");
		// Removes the remaining probe from the shared Gate.instance.
		Gate.instance.removeMediator(501);

		Assert.Equal(new uint[] { 1 }, first.got);
		Assert.Empty(replaced.got);
		Assert.Equal(new uint[] { 1, 2 }, second.got);
	}

	/// <summary>
	/// Keep leaves currentCommand set, so later commands wait behind it. Done clears it, and Finish
	/// clears it from the test.
	/// </summary>
	class Queue : GamePlayBase<Queue>
	{
		public readonly List<byte> handled = new List<byte>();
		public override void RegisterCommandHandler()
		{
			registerCommandProcess.Add(40, Keep);
			registerCommandProcess.Add(41, Done);
		}
		void Keep(SFSObject obj) { handled.Add(40); }
		void Done(SFSObject obj) { handled.Add(41); currentCommand = null; }
		public void Finish() { currentCommand = null; }
	}

	/// <summary>
	/// Wraps the JSON object as the "params" of an EXTENSION_RESPONSE event, the shape
	/// OnEventHandler reads.
	/// </summary>
	static SFSEvent Response(string json)
	{
		return new SFSEvent(SFSEvent.EXTENSION_RESPONSE, new System.Collections.Hashtable { { "params", SFSObject.NewFromJsonData(json) } });
	}

	[Fact]
	public void CommandsWaitWhileOneIsCurrentAndUnknownOnesAreDropped()
	{
		// Trace: 99 has no handler and is dropped, 40 runs and stays current, and 41 waits.
		// StartProcessCommand does nothing while 40 is current; once Finish clears it, 41 runs.
		Queue.Instance.OnEventHandler(Response("{\"command\":99}"));
		Queue.Instance.OnEventHandler(Response("{\"command\":40}"));
		Queue.Instance.OnEventHandler(Response("{\"command\":41}"));
		Assert.Equal(new byte[] { 40 }, Queue.Instance.handled);

		Queue.Instance.StartProcessCommand();
		Assert.Equal(new byte[] { 40 }, Queue.Instance.handled);

		Queue.Instance.Finish();
		Queue.Instance.StartProcessCommand();
		Assert.Equal(new byte[] { 40, 41 }, Queue.Instance.handled);
	}

	[Fact]
	public void FactoryReadsNestedModelsAndWritesRequests()
	{
		// The nested object "player" and the array "awards" are read into nested models by name.
		ItemsInforMyNhanModel model = SFSDataModelFactory.CreateDataModel<ItemsInforMyNhanModel>(SFSObject.NewFromJsonData(
			"{\"id\":3,\"time\":3000,\"freeTurnSize\":2,\"player\":{\"moneyExchange\":1500},\"awards\":[{\"pot\":4,\"ratio\":5,\"awardType\":\"money\"},{\"pot\":7,\"ratio\":10,\"awardType\":\"jar\"}]}"));
		OpentCofferMyNhanModel coffer = SFSDataModelFactory.CreateDataModel<OpentCofferMyNhanModel>(SFSObject.NewFromJsonData(
			"{\"summary\":{\"moneyExchange\":200,\"lotteryCodes\":[\"A1\",\"B2\"]},\"results\":[{\"id\":5,\"awardType\":\"none\"}]}"));
		SFSObject request = SFSDataModelFactory.ToSFSObject(new StartGPNuoiGaModel(1000, new byte[] { 1, 2 }, "IP"));

		Assert.Equal(3, model.id);
		Assert.Equal(3000, model.time);
		Assert.Equal(2, model.freeTurnSize);
		Assert.Equal(1500, model.player.moneyExchange);
		Assert.Equal(7, model.awards[1].pot);
		Assert.Equal("jar", model.awards[1].awardType);
		// String arrays come back as a list of objects, so it is compared as object[].
		Assert.Equal(new object[] { "A1", "B2" }, coffer.summary.lotteryCodes.ToArray());
		Assert.Equal(5, coffer.results[0].id);
		// The written object starts with command 20 and action 1, followed by the constructor's
		// values under betting, pots and currency.
		Assert.Equal("{command: 20, action: 1, betting: 1000, pots: [1, 2], currency: \"IP\"}", request.GetDump());
	}

	class Handler : IRoom
	{
		public readonly List<string> calls = new List<string>();
		public List<IPlayer> playersInRoom { get { return null; } }
		/// <summary>
		/// Records each event's Type, and the name of each room joined, in the order they arrive.
		/// </summary>
		public void OnEventHandler(BaseEvent evt) { calls.Add(evt.Type); }
		public void OnJoinZoom(Room room) { calls.Add("join " + room.Name); }
		public void Dispose() { }
	}

	[Fact]
	public void NetworkEngineRoutesRoomJoinsAndOtherEvents()
	{
		Handler handler = new Handler();
		NetworkEngine.roomHandler = handler;
		SFSRoom room = new SFSRoom("Slot 100", "8");
		GameServer.Join(room);
		GameServer.Extension(SFSObject.NewFromJsonData("{\"command\":1}"));
		Engine.RunFrame();
		// The request is sent in the room joined above and carries the coffer id 4 as the byte
		// "id".
		NetworkEngine.SendGamePlayExtensionRequest(new ActionSendOpentCoffer(4));

		// Joining also sets the room on the GameManager singleton.
		Assert.Same(room, Singleton<GameManager>.Instance.room);
		Assert.Equal(new[] { "join Slot 100", SFSEvent.EXTENSION_RESPONSE }, handler.calls);
		ExtensionRequest sent = (ExtensionRequest)GameServer.Requests[0];
		Assert.Same(room, sent.Room);
		Assert.Equal(4, sent.Params.GetByte("id"));
	}

	[Fact]
	public void ConfirmOkRaisesItsTypeAndWindowsOpenByName()
	{
		List<eDialogSureType> confirmed = new List<eDialogSureType>();
		ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm += confirmed.Add;
		UIManager.Instance.ShowConfirm(eDialogSureType.eInvite, "?");
		// Cancel on the first dialog raises nothing. Only OK on the big-slot confirm raises its
		// type, eQuitRoom, and the box is hidden afterwards.
		Engine.Click(GameObject.Find("btnCancel"));
		UIManager.Instance.ShowConfirmBigSlot(eDialogSureType.eQuitRoom, "?");
		Engine.Click(GameObject.Find("btnOk"));
		// Unsubscribes so later tests do not add to this list.
		ManagerSingleton<EventDispatcher>.Instance.EventDialogConfirm -= confirmed.Add;
		Assert.Equal(new[] { eDialogSureType.eQuitRoom }, confirmed);
		Assert.False(UIManager.Instance.confirmBox.activeSelf);

		GameObject prefab = Scenes.Child(UIManager.Instance.transform.Find("Prefabs"), "ui_probe");
		UIManager.Instance.windowPrefabs.Add(prefab);
		// The window is found by the prefab's own name, "ui_probe".
		UIManager.Instance.openWindow("ui_probe");
		GameObject window = GameObject.Find("ui_probe");
		Assert.NotNull(window);
		UIManager.Instance.closeWindow("ui_probe", false);
		Assert.Null(GameObject.Find("ui_probe"));
		// Closing with false keeps the object: reopening gives the same one. Closing with true
		// destroys it, which Unity's == reports as null.
		UIManager.Instance.openWindow("ui_probe");
		Assert.Same(window, GameObject.Find("ui_probe"));
		UIManager.Instance.closeWindow("ui_probe", true);
		Assert.True(window == null);
	}

	[Fact]
	public void CheckSumAndChip()
	{
		Assert.True(Utility.Convert.CheckSum("0CC175B9C0F1B6A831C399E269772661", "a"));
		// The second check changes both the hex case and the input, so on its own it does not show
		// which of the two makes it fail.
		Assert.False(Utility.Convert.CheckSum("0cc175b9c0f1b6a831c399e269772661", "b"));
		// Thousands are grouped with commas and the minus sign is kept. A boxed double with no
		// fraction prints like an integer.
		Assert.Equal("1,234,567", Utility.Convert.Chip(1234567L));
		Assert.Equal("-1,000", Utility.Convert.Chip(-1000));
		Assert.Equal("1,250,000", Utility.Convert.Chip((object)1250000.0));
	}
}
