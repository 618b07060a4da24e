using System.Linq;
using Sfs2X;
using Sfs2X.Entities;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Exercises card objects of the TLMN, XiTo and Phom games and the Test card scene, then reads back
/// each card's local position, rotation, parent and face sprite. The constructor sets the shared
/// Game.room and builds a table with card templates, a PortCard child, a hand and a played row.
/// Each test makes its cards through Card&lt;T&gt;, so every card starts as a child of hand at the
/// origin. Timed moves are checked only after Do("wait ...") has run frames for longer than their
/// times. Face and At turn a card into the plain values the assertions compare.
/// </summary>
public class CardTest : EngineTest
{
	GameObject prefab, phomPrefab;
	Transform hand, played;

	/// <summary>
	/// What a card game's screen (not here) holds: the card templates, "PortCard", a hand and a
	/// played row.
	/// </summary>
	public CardTest()
	{
		// The room name shows up in requests the cards send: the XiTo test expects "in Bàn 1" in
		// the dump.
		Game.room = new SFSRoom("Bàn 1", "13");
		Engine.Build(() =>
		{
			Transform root = new GameObject("Table").transform;
			Transform templates = Scenes.Child(root, "Templates", false).transform;
			prefab = Scenes.Card(templates);
			phomPrefab = Scenes.Child(templates, "phom");
			phomPrefab.AddComponent<Image>();
			phomPrefab.AddComponent<CardPhomTexture>().faces = prefab.GetComponent<CardTexture>().faces;
			// TlmnCardsMoveTurnAndShow expects the side-0 TLMN card to end at y -200, which
			// matches this child's y.
			Scenes.Child(root, "PortCard").transform.localPosition = new Vector3(100, -200);
			hand = Scenes.Child(root, "hand").transform;
			played = Scenes.Child(root, "played").transform;
			played.localPosition = new Vector3(0, 40);
		});
	}

	/// <summary>
	/// Instantiates from the given template under hand at the origin, with unit scale and no
	/// rotation. Every assertion about a final position is therefore measured against that starting
	/// point.
	/// </summary>
	T Card<T>(byte id, ESide side, GameObject template) where T : CardBase, new()
	{
		T card = new T();
		card.InitCard(id, side);
		card.OnInstanceCard(template, hand, Vector3.zero, Vector3.one, Quaternion.identity);
		return card;
	}

	/// <summary>
	/// Cards from the CardTexture template have a SpriteRenderer. Phom cards only have the Image
	/// added in the constructor, whose sprite can still be unset, and then Face returns null; the
	/// Phom tests assert exactly that for cards that are face down.
	/// </summary>
	static string Face(CardBase card)
	{
		SpriteRenderer renderer = card.gameObj.GetComponent<SpriteRenderer>();
		return renderer ? renderer.sprite.name : card.gameObj.GetComponent<Image>().sprite?.name;
	}

	/// <summary>
	/// Returns local x and y as a tuple so that one Assert.Equal checks both; z is ignored.
	/// </summary>
	static (float, float) At(CardBase card)
	{
		return (card.gameObj.transform.localPosition.x, card.gameObj.transform.localPosition.y);
	}

	[Fact]
	public void TlmnCardsMoveTurnAndShow()
	{
		TLMNCard mine = Card<TLMNCard>(5, ESide.Side_0, prefab), other = Card<TLMNCard>(6, ESide.Side_1, prefab);
		mine.OnMoveCard(played, new Vector3(1, 1), 0.5f, 0.1f, 2);
		other.OnMoveCard(played, new Vector3(300, 40), 0.5f, 0f, 2);
		Do("wait 1");
		// The side-0 card does not land on its target (1, 1). It ends at (210, -200), flipped 180°
		// on y to show card_5, and stays under hand. The side-1 card lands exactly on (300, 40)
		// under played and stays face down.
		Assert.Equal((210f, -200f), At(mine));
		Assert.Equal(("card_5", 180f), (Face(mine), mine.gameObj.transform.localEulerAngles.y));
		Assert.Same(hand, mine.gameObj.transform.parent);
		Assert.Equal((300f, 40f), At(other));
		Assert.Equal(("card_back", 0f), (Face(other), other.gameObj.transform.localEulerAngles.y));
		Assert.Same(played, other.gameObj.transform.parent);

		other.OnShowCard(new Vector3(10, 20), new Vector3(0, 0, 90), 0.3f, 0.2f, 7);
		// The z rotation is applied at once, before any frame has run.
		Assert.Equal(90f, other.gameObj.transform.localEulerAngles.z);
		// At 0.1 s the card still shows its back; by 0.6 s it shows card_7 at the given position.
		Do("wait 0.1");
		Assert.Equal("card_back", Face(other));
		Do("wait 0.5");
		Assert.Equal(("card_7", (10f, 20f)), (Face(other), At(other)));
	}

	[Fact]
	public void XiToCardsOpenOnClickAndMoveThirtyApart()
	{
		XiToCard mine = Card<XiToCard>(9, ESide.Side_0, prefab), other = Card<XiToCard>(4, ESide.Side_2, prefab);
		mine.OnClickCard();
		// Single() also asserts that exactly one request was sent.
		Assert.Equal("SendOpendCardRequestXiTo in Bàn 1 {command: 0, action: 0, cardId: 9}", GameServer.Requests.Single().ToString());
		mine.OnMoveCard(played, Vector3.zero, 0.3f, 0f, 3);
		other.OnMoveCard(played, Vector3.zero, 0.3f, 0f, 1);
		Do("wait 0.5");
		// Cards in the XiTo row sit 30 apart by the last argument: index 3 gives x = 3 × 30 = 90
		// and index 1 gives 30, both at the played row's y of 40. Only the side-0 card shows its
		// face.
		Assert.Equal(((90f, 40f), "card_9"), (At(mine), Face(mine)));
		Assert.Equal(((30f, 40f), "card_back"), (At(other), Face(other)));
	}

	[Fact]
	public void PhomCardsMoveAsTheTableLaysThem()
	{
		PhomCard dealt = Card<PhomCard>(12, ESide.Side_0, phomPrefab);
		// The Phom template is instantiated as "CardPhom", and its CardPhomTexture receives the
		// card id.
		Assert.Equal(("CardPhom", 12), (dealt.gameObj.name, dealt.gameObj.GetComponent<CardPhomTexture>().idCard));
		PhomCard moved = Card<PhomCard>(1, ESide.Side_0, phomPrefab), opened = Card<PhomCard>(2, ESide.Side_0, phomPrefab);
		PhomCard playedCard = Card<PhomCard>(3, ESide.Side_0, phomPrefab), drawn = Card<PhomCard>(4, ESide.Side_0, phomPrefab);
		PhomCard opposite = Card<PhomCard>(5, ESide.Side_1, phomPrefab), shown = Card<PhomCard>(6, ESide.Side_1, phomPrefab);
		dealt.MoveCurCardDeal(hand, new Vector3(0, -100), 2, 5);
		moved.MoveCard(played, new Vector3(70, 5), 1);
		opened.OpenCard(2);
		playedCard.MoveCardToDanh(played, new Vector3(50, 10), 1);
		drawn.MoveCardOnBocBai(hand, Vector3.zero, 1, 4);
		opposite.MoveCardOnAnBaiOpposite(played, new Vector3(5, 5), 2, true);
		shown.MoveCardOnShowCard(played, Vector3.zero, 1, 4, true);
		Do("wait 0.2");
		// At 0.2 s the opened card still has no face sprite; card_2 appears only by the later
		// check.
		Assert.Null(Face(opened));
		Do("wait 1");

		// Most cards end away from the target they were given. The dealt card is +30 in x. The
		// played card is +30 in x and scaled to 0.6. The drawn card is −30 in x, the opposite card
		// −60 in y and the shown card +30 in y. Only moved lands exactly on its target, and it
		// stays without a face.
		Assert.Equal(((30f, -100f), "card_12"), (At(dealt), Face(dealt)));
		Assert.Equal(((70f, 5f), null), (At(moved), Face(moved)));
		Assert.Equal(("card_2", 180f), (Face(opened), opened.gameObj.transform.localEulerAngles.y));
		Assert.Equal(((80f, 10f), 0.6f), (At(playedCard), playedCard.gameObj.transform.localScale.x));
		Assert.Same(played, playedCard.gameObj.transform.parent);
		Assert.Equal(((-30f, 0f), "card_4"), (At(drawn), Face(drawn)));
		Assert.Equal((5f, -55f), At(opposite));
		Assert.Equal((0f, 30f), At(shown));
	}

	[Fact]
	public void PhomDealRules()
	{
		PhomCard first = Card<PhomCard>(1, ESide.Side_0, phomPrefab), late = Card<PhomCard>(2, ESide.Side_0, phomPrefab), gone = Card<PhomCard>(3, ESide.Side_0, phomPrefab);
		first.MoveCurCardDeal(hand, new Vector3(10, 0), 0, 4);
		// Dealt as 11 of 12, this card never moves or turns: it stays at the origin under hand
		// with no face, even though played was passed.
		late.MoveCurCardDeal(played, new Vector3(10, 0), 11, 12);
		// Calls on a card whose object is already destroyed must not log an exception; the last
		// assertion checks the console for that.
		Object.Destroy(gone.gameObj);
		gone.MoveCard(played, Vector3.zero, 0);
		gone.OpenCard(1);
		Do("wait 1");
		Assert.Equal((-80f, 0f), At(first));
		Assert.Equal(((0f, 0f), null), (At(late), Face(late)));
		Assert.Same(hand, late.gameObj.transform.parent);
		Assert.DoesNotContain("Exception", console.ToString());
	}

	[Fact]
	public void CardTestSceneDealsAndPlays()
	{
		Load(ESceneName.Test);
		Do("click btnDraw", "wait 3");
		Test test = Test.instance;
		// All 13 drawn cards go to the fourth seat of arrPlayer.
		Assert.Equal(new[] { 0, 0, 0, 13 }, test.arrPlayer.Select(seat => seat.transform.childCount));
		Assert.Equal(13, test.lstCard.Count);
		Assert.All(test.lstCard, card => Assert.StartsWith("card_", card.GetComponent<SpriteRenderer>().sprite.name));
		// Hand cards are spaced 50 apart starting at 50, so x = (index + 1) × 50; index 6 gives
		// 350.
		Assert.Equal(350f, test.lstCard[6].transform.localPosition.x);

		GameObject[] chosen = { test.lstCard[2], test.lstCard[5] };
		// The selection is filled directly rather than by clicking cards.
		test.lstSelectCard.AddRange(chosen);
		Do("click btnPlay", "wait 0.5");
		// The center effect shows EfectCenter_0 at 0.5 s and is gone by 1 s.
		Assert.True(GameObject.Find("Efect_center") != null);
		Assert.Equal("EfectCenter_0", GameObject.Find("Efect_center").GetComponent<SpriteRenderer>().sprite.name);
		Do("wait 0.5");
		Assert.Null(GameObject.Find("Efect_center"));
		Assert.All(chosen, card => Assert.Same(test.centerPort.transform, card.transform.parent));
		Assert.All(chosen, card => Assert.False(card.GetComponent<CardTexture>().enabled));
		// Played cards move under centerPort at x 0 and 40, with their CardTexture disabled.
		Assert.Equal((0f, 40f), (chosen[0].transform.localPosition.x, chosen[1].transform.localPosition.x));
		Assert.Equal(11, test.lstCard.Count);
		Assert.Empty(test.lstSelectCard);
		// The 11 remaining cards are laid out again from the start, so the first three sit at 50,
		// 100 and 150.
		Assert.Equal(new[] { 50f, 100f, 150f }, test.lstCard.Take(3).Select(card => card.transform.localPosition.x));
		Assert.False(MyFirstEasytouch.instance.enableDrag);
	}
}
