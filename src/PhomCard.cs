/*
 * Phom card built on CardBase that adds two flags and a set of iTween animations moving the card's
 * gameObj between deal, hand and play areas. Each move method first returns if gameObj is missing,
 * most reparent it under the given transform, and then they tween its local position. A group of
 * cards is usually staggered or spaced by an index so it lands in sequence or in a row. Several
 * tweens finish by sending SetCard with cardId to the card object so its face shows on arrival.
 * OpenCard instead flips the card and sets the face partway through the turn.
 */
using UnityEngine;
using System.Collections;
using System;
using CProj.MiniGame.Phom.Source.IScripts.Data;
using CProj.MiniGame.Phom;

/// <summary>
/// Class Card ,lưu trữ thông tin quân bài.
/// </summary>
public class PhomCard : CardBase
{
	private bool _isDanh ;
	private bool _isOpposite;

	/// <summary>
	/// biến đánh dấu xác định xem quân bài này có phải là quân bài mình đánh không
	/// Chỉ có tác dụng cho bên server để xử lý cho bài
	/// </summary>

	public bool isDanh
	{
		set{ _isDanh = value;}
		get{ return _isDanh;}
	}
	public bool isOpposite
	{
		set{ _isOpposite = value;}
		get{ return _isOpposite;}
	}
	public PhomCard ()
	{
	}
	public override void InitCard (byte id, ESide sideInit)
	{
		base.InitCard (id, sideInit);
	}
	/// <summary>
	/// Logic drag thả card của phỏm
	/// </summary>
	public override void  OnDragCard ()
	{
	}
	/// <summary>
	/// Runs the base setup first, then renames gameObj and copies cardId onto its CardPhomTexture,
	/// so gameObj must exist once the base call returns.
	/// </summary>
	public override void OnInstanceCard (GameObject cardObj, Transform parent, Vector3 startPosition, Vector3 localScale, Quaternion rotation)
	{
		base.OnInstanceCard (cardObj, parent, startPosition, localScale, rotation);
		gameObj.name = PhomUtils.NAME_CARD_PHOM;
		gameObj.GetComponent<CardPhomTexture>().idCard=cardId;
	}
	/// <summary>
	/// Cards with index above 10 are not animated. Scale and move share the same delay,
	/// index*0.5*TIME_MOVE_CARD_DEAL, so each card starts half a deal-time after the previous one.
	/// The scale finishes at 0.9 of the move time.
	/// </summary>
	public  void MoveCurCardDeal(Transform parent ,Vector3 toPosition,int index, int total)
	{
		if (!gameObj||index>10) {
			return;
		}
		gameObj.transform.SetParent (parent);
		iTween.ScaleTo (gameObj, iTween.Hash("scale",new Vector3(PhomUtils.SCALE_CUR_CARD,PhomUtils.SCALE_CUR_CARD,0),"time",PhomUtils.TIME_MOVE_CARD_DEAL*0.9f,"delay",index*0.5f*PhomUtils.TIME_MOVE_CARD_DEAL));
		// The row is centred with integer division on total. For total 10, index 0 sits 4.5
		// spacings left of toPosition.x and index 9 sits 4.5 right. OnCompleteMoveDeal is sent to
		// gameObj when the move ends.
		iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x + GamePlayPhomView.KHOANG_CACH_X4*(index+0.5 -total/2), "islocal", true, "y", toPosition.y, "time", PhomUtils.TIME_MOVE_CARD_DEAL, 
			"delay", index*0.5f*PhomUtils.TIME_MOVE_CARD_DEAL,"oncomplete", "OnCompleteMoveDeal",
			"oncompletetarget", gameObj));
	}

	/// <summary>
	/// Move bài vào port bài
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="toPosition">To position.</param>
	/// <param name="index">Index card.</param>
	public  void MoveCard(Transform parent ,Vector3 toPosition,int index)
	{
		if (!gameObj) {
			return;
		}
		gameObj.transform.SetParent (parent);
		iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x, "y", toPosition.y, "time", PhomUtils.TIME_MOVE_CARD, "islocal", true, "delay", index*0.5f*PhomUtils.TIME_MOVE_CARD));
	}
	/// <summary>
	/// Same as MoveCard, except the stagger uses TIME_MOVE_CARD_DEAL while the duration stays
	/// TIME_MOVE_CARD.
	/// </summary>
	public  void MoveCardDeal(Transform parent, Vector3 toPosition,int index)
	{
		if (!gameObj) {
			return;
		}
		gameObj.transform.SetParent (parent);
		iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x, "y", toPosition.y, "time", PhomUtils.TIME_MOVE_CARD, "islocal", true, "delay",index*0.5f*PhomUtils.TIME_MOVE_CARD_DEAL));
	}
	/// <summary>
	/// RotateBy takes whole turns, so 0.5 is a half turn over 0.4s. The face is set 0.1s after the
	/// turn starts. Example: order 2 starts turning at 0.15s and gets its face at 0.25s.
	/// </summary>
	IEnumerator DelayToOpenCard (int order) {
		iTween.RotateBy (gameObj, iTween.Hash ("y", 0.5f, "time", 0.4f, "delay",0.075*order, "islocal", true));
		yield return new WaitForSeconds (0.1f + 0.075f*order);
		gameObj.GetComponent<CardPhomTexture> ().SetCard (cardId);
	}
	/// <summary>
	/// The coroutine runs on the card object's CardPhomTexture, so it stops if that object is
	/// destroyed or deactivated.
	/// </summary>
	public  void OpenCard (int order) {
		if (!gameObj) {
			return;
		}
		gameObj.GetComponent<CardPhomTexture> ().StartCoroutine (DelayToOpenCard (order));
	}
	/// <summary>
	/// This does not reparent directly. The parent, SCALE_CUR_OPPOSITE and TIME_MOVE_CARD are
	/// passed to MoveScaleCardToDanh on gameObj when the move starts. Cards step right by
	/// KHOANG_CACH_X2 per order from toPosition.x, and the scale runs at 0.8 of the move time.
	/// </summary>
	public void MoveCardToDanh(Transform parent, Vector3 toPosition, int order)
	{
		if (!gameObj) {
			return;
		}
		gameObj.transform.SetSiblingIndex( 99 );
		iTween.ScaleTo (gameObj, new Vector3 (PhomUtils.SCALE_CUR_CARD, PhomUtils.SCALE_CUR_CARD, 0), PhomUtils.TIME_MOVE_CARD*0.8f);
		iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x + GamePlayPhomView.KHOANG_CACH_X2*order, "y", toPosition.y, "islocal", true, "time", PhomUtils.TIME_MOVE_CARD,
			"onstart", "MoveScaleCardToDanh","onstarttarget", gameObj, "onstartparams", new object[]{PhomUtils.SCALE_CUR_OPPOSITE,PhomUtils.TIME_MOVE_CARD , parent }));
	}
	/// <summary>
	/// Lays the card into a row centred like MoveCurCardDeal, with no delay, and reveals its face
	/// through SetCard once the move completes.
	/// </summary>
	public void MoveCardOnBocBai(Transform parent, Vector3 toPosition, int order, int total)
	{
		if (!gameObj) {
			return;
		}
		gameObj.transform.SetParent( parent);
		iTween.ScaleTo (gameObj, new Vector3 (PhomUtils.SCALE_CUR_CARD, PhomUtils.SCALE_CUR_CARD, 0), PhomUtils.TIME_MOVE_CARD*0.8f);
		iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x + GamePlayPhomView.KHOANG_CACH_X4*(order + 0.5 -total/2), "y", toPosition.y, "islocal", true, "time" , PhomUtils.TIME_MOVE_CARD,
			"oncomplete", "SetCard", "oncompletetarget", gameObj, "oncompleteparams", cardId));		
	}
	/// <summary>
	/// Same layout and reveal as MoveCardOnBocBai.
	/// </summary>
	public void MoveCardOnAnBai(Transform parent, Vector3 toPosition, int order, int total)
	{
		if (!gameObj) {
			return;
		}
		gameObj.transform.SetParent( parent);
		iTween.ScaleTo (gameObj, new Vector3 (PhomUtils.SCALE_CUR_CARD, PhomUtils.SCALE_CUR_CARD, 0), PhomUtils.TIME_MOVE_CARD*0.8f);
		iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x + GamePlayPhomView.KHOANG_CACH_X4*(order + 0.5 -total/2), "islocal", true, "y", toPosition.y, "time", PhomUtils.TIME_MOVE_CARD,
			"oncomplete", "SetCard", "oncompletetarget", gameObj, "oncompleteparams", cardId));		
	}
	/// <summary>
	/// Stacks cards downward by KHOANG_CACH_Y2 per order when isVecY is set, otherwise rightward by
	/// KHOANG_CACH_X2. There is no scaling or face change.
	/// </summary>
	public void MoveCardOnAnBaiOpposite(Transform parent, Vector3 toPosition, int order, bool isVecY)
	{
		if (!gameObj) {
			return;
		}
		gameObj.transform.SetParent( parent);
		if (isVecY) {
			iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x , "islocal", true, "y", toPosition.y - GamePlayPhomView.KHOANG_CACH_Y2*order, "time", PhomUtils.TIME_MOVE_CARD));
		} else {
			iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x + GamePlayPhomView.KHOANG_CACH_X2*order, "islocal", true, "y", toPosition.y , "time", PhomUtils.TIME_MOVE_CARD));
		}
	}
	/// <summary>
	/// Keeps the current parent and moves at one fifth of TIME_MOVE_CARD. The vertical layout is
	/// centred with order+0.5-total/2, and both layouts reveal the face on completion.
	/// </summary>
	public void OnMoveShowCardOpposite(Vector3 toPosition, int order, int total, bool isVertical)
	{
		if (!gameObj) {
			return;
		}
		if (isVertical) {
			iTween.MoveTo (gameObj, iTween.Hash ( "x", toPosition.x, "y", toPosition.y - GamePlayPhomView.KHOANG_CACH_Y2*(order + 0.5 - total/2), "time", PhomUtils.TIME_MOVE_CARD/5,"islocal", true,
				"oncomplete", "SetCard", "oncompletetarget", gameObj, "oncompleteparams", cardId));
		} else {
			iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x + GamePlayPhomView.KHOANG_CACH_X2*order, "y", toPosition.y , "time", PhomUtils.TIME_MOVE_CARD/5, 
				"islocal", true, "oncomplete", "SetCard", "oncompletetarget", gameObj, "oncompleteparams", cardId));
		}
	}
	/// <summary>
	/// A 0.01s tween places cards almost instantly. The vertical offset uses order-total/2 without
	/// the half step. Example: for total 4, orders 0 to 3 land from 2 spacings above toPosition.y
	/// down to 1 below.
	/// </summary>
	public void MoveCardOnShowCard(Transform parent, Vector3 toPosition, int order, int total, bool isVecY)
	{
		if (!gameObj) {
			return;
		}
		gameObj.transform.SetParent( parent);
		if (isVecY) {
			iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x, "y", toPosition.y - GamePlayPhomView.KHOANG_CACH_Y2*(order - total/2), "time", 0.01f,"islocal", true));
		} else {
			iTween.MoveTo (gameObj, iTween.Hash ("x", toPosition.x + GamePlayPhomView.KHOANG_CACH_X2*order, "y", toPosition.y , "time", 0.01f, "islocal", true));
		}

	}
}
