/*
 * A card type built on TLMNCard that sends an open-card request when clicked and places cards in a
 * row at fixed spacing.
 */
using UnityEngine;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

public class XiToCard : TLMNCard {
	
    /// <summary>
    /// Spacing per card index. It is static, so changing it affects every card.
    /// </summary>
    public static int KHOANG_CACH = 30;
	public XiToCard () {
	
	}
	/// <summary>
	/// Logic click bài xito
	/// </summary>
	 public override void OnClickCard ()
	{
		// Sends only cardId. The click itself does not change the card.
		NetworkEngine.SendGamePlayExtensionRequest (new SendOpendCardRequestXiTo (cardId));
	}
	/// <summary>
	/// Logic Move Card của xito
	/// </summary>

	public override void OnMoveCard (Transform parent ,Vector3 toPosition , float time , float timeDelay , int indexCard) {
		// Both sides place the card at x = KHOANG_CACH*indexCard with no toPosition offset, and y
		// taken from parent's local y. For example, index 4 lands at x 120. Only Side_0 also
		// triggers RotateCard.
		float khoangcach = KHOANG_CACH;
		if (side == ESide.Side_0) {
			iTween.MoveTo (gameObj, iTween.Hash ("x", khoangcach * indexCard, "y", parent.localPosition.y,  "islocal", true, "time", time , "delay" , timeDelay, "onstart" , "RotateCard"  , "onstarttarget" , gameObj , "onstartparams" ,new object[] {GameObject.Find("PortCard").transform,toPosition , time , timeDelay , indexCard,	cardId}));
		} else {
			iTween.MoveTo (gameObj, iTween.Hash ("x", khoangcach * indexCard, "y", parent.localPosition.y,   "islocal", true, "time", time , "delay" , timeDelay));
		}
	}
}
