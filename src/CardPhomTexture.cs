using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The faces of a Phom card; iTween calls SetCard, OnCompleteMoveDeal and MoveScaleCardToDanh on it.
/// </summary>
public class CardPhomTexture : MonoBehaviour
{
	public Sprite[] faces;
	public byte idCard;

	public void SetCard(byte id)
	{
		GetComponent<Image>().sprite = faces[id];
	}

	/// <summary>
	/// A dealt card shows its face when it lands in the hand.
	/// </summary>
	public void OnCompleteMoveDeal()
	{
		SetCard(idCard);
	}

	/// <summary>
	/// A played card goes under the played row and shrinks to its scale: {scale, time, parent}.
	/// </summary>
	public void MoveScaleCardToDanh(object[] args)
	{
		float scale = (float)args[0];
		transform.SetParent((Transform)args[2]);
		iTween.ScaleTo(gameObject, new Vector3(scale, scale, 0), (float)args[1]);
	}
}
