/*
 * A card type built on CardBase that changes how cards move to the local player's side and how
 * shown cards are placed.
 */
using UnityEngine;
using CProj.MiniGame.TLMN.Source.IScripts.Data;
using CProj.MiniGame.TLMN;

/// <summary>
/// File chứa logic card chung của tlmn, retro
/// </summary>
public class TLMNCard : CardBase {


	public TLMNCard() {
	}
	/// <summary>
	/// Logic drag thả card
	/// </summary>
	public override void OnDragCard () {
	}

	/// <summary>
	/// Side_0 ignores toPosition as the target and spaces cards 55 apart from PortCard's local x.
	/// For example, indexCard 3 lands at PortCard x+165. The values, including toPosition, are
	/// passed to RotateCard on gameObj when the move starts. Group "13" gets the same 55 spacing.
	/// Other sides use the base movement.
	/// </summary>
	public override void OnMoveCard (Transform parent ,Vector3 toPosition , float time , float timeDelay , int indexCard) {
		if (side == ESide.Side_0) {
			float khoangcach = 55f;
			if (Singleton<GameManager>.Instance.room.GroupId.Equals ("13")) {
				khoangcach = 55f;
			}
			iTween.MoveTo(gameObj, iTween.Hash("x" , GameObject.Find("PortCard").transform.localPosition.x + khoangcach * indexCard , "y" ,GameObject.Find("PortCard").transform.localPosition.y ,
				"islocal" , true , "easetype" , CardBase.easyType , "time" , time , "delay" , timeDelay , 
				"onstart" , "RotateCard"  , "onstarttarget" , gameObj , 
				"onstartparams" ,new object[] { GameObject.Find("PortCard").transform,toPosition , time , timeDelay , indexCard,cardId}));
		} else {
			base.OnMoveCard(parent ,toPosition, time , timeDelay , indexCard );	
		}

	}
	/// <summary>
	/// The rotation is applied at once, while the position tweens. SetCard receives idCard when the
	/// move starts, not when it ends.
	/// </summary>
	public override void OnShowCard (Vector3 toPosition , Vector3 toRotate ,float time , float timeDelay , int idCard) {
		iTween.MoveTo(this.gameObj, iTween.Hash("position" , toPosition , "time" , time , "delay" , timeDelay , "islocal" , true  ,"easetype" , CardBase.easyType,
			"onstart" , "SetCard" , "onstarttarget" , gameObj , "onstartparams" ,  idCard));
		gameObj.transform.localRotation = Quaternion.Euler(toRotate);
	}
}
