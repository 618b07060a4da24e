using UnityEngine;

/// <summary>
/// The faces of a card drawn with a SpriteRenderer; iTween calls SetCard and RotateCard on it.
/// </summary>
public class CardTexture : MonoBehaviour
{
	public Sprite[] faces;

	public void SetCard(int id)
	{
		GetComponent<SpriteRenderer>().sprite = faces[id];
	}

	/// <summary>
	/// Turns the card over and shows the face it carries: {port, target, time, delay, index, cardId}.
	/// </summary>
	public void RotateCard(object[] args)
	{
		iTween.RotateBy(gameObject, iTween.Hash("y", 0.5f, "time", (float)args[2], "islocal", true));
		SetCard((byte)args[5]);
	}
}
