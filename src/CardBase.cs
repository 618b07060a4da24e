using UnityEngine;

/// <summary>
/// A card of a card game: its object, id and side, and the moves every game shares.
/// </summary>
public class CardBase
{
	public static iTween.EaseType easyType = iTween.EaseType.easeOutBack;

	public GameObject gameObj;
	public byte cardId;
	public ESide side;

	public virtual void InitCard(byte id, ESide sideInit)
	{
		cardId = id;
		side = sideInit;
	}

	/// <summary>
	/// Copies the card prefab under the parent, at the start position, scale and rotation.
	/// </summary>
	public virtual void OnInstanceCard(GameObject cardObj, Transform parent, Vector3 startPosition, Vector3 localScale, Quaternion rotation)
	{
		gameObj = Object.Instantiate(cardObj);
		gameObj.transform.SetParent(parent);
		gameObj.transform.localPosition = startPosition;
		gameObj.transform.localScale = localScale;
		gameObj.transform.localRotation = rotation;
	}

	public virtual void OnMoveCard(Transform parent, Vector3 toPosition, float time, float timeDelay, int indexCard)
	{
		gameObj.transform.SetParent(parent);
		iTween.MoveTo(gameObj, iTween.Hash("position", toPosition, "islocal", true, "easetype", easyType, "time", time, "delay", timeDelay));
	}

	/// <summary>
	/// Moves the card and shows its face when it arrives.
	/// </summary>
	public virtual void OnShowCard(Vector3 toPosition, Vector3 toRotate, float time, float timeDelay, int idCard)
	{
		gameObj.transform.localRotation = Quaternion.Euler(toRotate);
		iTween.MoveTo(gameObj, iTween.Hash("position", toPosition, "islocal", true, "easetype", easyType, "time", time, "delay", timeDelay,
			"oncomplete", "SetCard", "oncompletetarget", gameObj, "oncompleteparams", idCard));
	}

	public virtual void OnClickCard()
	{
	}

	public virtual void OnDragCard()
	{
	}
}
