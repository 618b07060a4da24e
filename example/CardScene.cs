using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The card test scene (Test): four seats, the centre port with its effect, the card template and
	/// the draw and play buttons.
	/// </summary>
	static void BuildCardTest()
	{
		Test test = new GameObject("Test").AddComponent<Test>();
		Transform root = test.transform;
		Vector3[] seats = { new Vector3(-400, 0), new Vector3(0, 300), new Vector3(400, 0), new Vector3(0, -300) };
		for (int i = 0; i < 4; i++)
		{
			test.arrPlayer.Add(Child(root, "seat" + i));
			test.arrPlayer[i].transform.localPosition = seats[i];
		}
		test.centerPort = Child(root, "centerPort");
		Add<SpriteRenderer>(test.centerPort.transform, "Efect_center").gameObject.SetActive(false);
		for (int i = 0; i < 3; i++)
		{
			test.lstSprite.Add(Blank("EfectCenter_" + i));
		}
		test.transformSelectCard = Child(root, "selectCard").transform;
		test.cardPrefab = Card(Child(root, "Templates", false).transform);
		Add<MyFirstEasytouch>(root, "EasyTouch");
		Btn(root, "btnDraw", test.OnClickDrawCard);
		Btn(root, "btnPlay", test.OnClickDanhBai);
	}

	/// <summary>
	/// A card drawn with a SpriteRenderer, its back showing, and its 52 faces.
	/// </summary>
	public static GameObject Card(Transform parent)
	{
		GameObject card = Child(parent, "card");
		card.AddComponent<SpriteRenderer>().sprite = Blank("card_back");
		card.AddComponent<CardTexture>().faces = new Sprite[52];
		for (int i = 0; i < 52; i++)
		{
			card.GetComponent<CardTexture>().faces[i] = Blank("card_" + i);
		}
		return card;
	}
}
