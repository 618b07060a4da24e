/*
 * A test scene that deals cards to four player anchors and plays selected cards to a centre port,
 * using iTween animation and AudioManager sounds. OnClickDrawCard starts one deal coroutine per
 * player. Player index 3 keeps its 13 cards in lstCard and gets random faces, while other players'
 * cards are destroyed mid-flip. OnClickDanhBai moves lstSelectCard into centerPort, plays a sprite
 * effect, and then SortListCard re-lays the remaining hand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 * file test card
 */

public class Test : MonoBehaviour {
	public GameObject cardPrefab;
	public List<GameObject> arrPlayer;
	public GameObject centerPort;
	/// <summary>
	/// Set in Start, so it is null until this component has started.
	/// </summary>
	public static Test instance;
	public List<GameObject> lstSelectCard;
	public List<GameObject> lstCard;

	public Transform transformSelectCard;
	public List<Sprite> lstSprite;
	public int portServer = 0;
	void Start () {
	
		instance = this;
	
	}
	/// <summary>
	/// Each player's coroutine starts at once, so all hands deal in parallel, 0.1s per card.
	/// </summary>
	public void TesSlost(int serverPort = 3, int number = 4) {
		for(int i =0;i< number;i++) {
			StartCoroutine (DrawCard (i));
		}
	}

	void Update () {
	
	}
	public void OnClickDrawCard()
	{
		TesSlost (portServer, 4);
	}
	/// <summary>
	/// Player 3's cards step 50 units right per card from the anchor x, so the first lands at x+50
	/// and the thirteenth at x+650. Every other player's cards all land on the anchor x.
	/// </summary>
	public IEnumerator DrawCard(int player) {
		float posX = arrPlayer [player].transform.position.x;
		for (int i = 0; i < 13; i++) {
		
			yield return new WaitForSeconds (0.1f);	
			GameObject card = Instantiate (cardPrefab, Vector3.zero, Quaternion.identity);
			              	
			// Parenting happens before the position and scale are set, so those values apply under
			// the player anchor.
			card.transform.parent = arrPlayer [player].transform;
			card.transform.position = centerPort.transform.localPosition;
			card.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			card.transform.localRotation = Quaternion.Euler (new Vector3 (0, 180, 0));
			card.name = "Card " + i;
			Singleton<AudioManager>.Instance.PlaySound( AudioManager.SoundEfectCard.BAI_CHIA);
			if (player == 3) {
				posX += 50;
				lstCard.Add (card);
			} else {
				posX = arrPlayer [player].transform.position.x;
			}


			iTween.MoveTo (card.gameObject, iTween.Hash ("x", posX, "y", arrPlayer [player].transform.position.y, "islocal", true, "time", 1.0f, "easetype", "easeOutBack"));
			if (player != 3) {
				// iTween calls DestroyCard on this object when the flip starts, so only player 3's
				// cards remain afterwards.
				iTween.RotateBy  (card.gameObject, iTween.Hash ("y", 0.5f,  "easeType", "easeInOutBack", "time", 1.0f,"onstart", "DestroyCard",
					"onstarttarget", this.gameObject, "onstartparams", card));

			} else {

				iTween.RotateBy  (card.gameObject, iTween.Hash ("y", 0.5f,  "easeType", "easeInOutBack", "time", 1.0f,"onstart", "UpdateCard",
					"onstarttarget", this.gameObject, "onstartparams", card));
			}
		}

	}

	/// <summary>
	/// The card is destroyed 0.7s into the 1s flip, before the flip finishes.
	/// </summary>
	IEnumerator DestroyCard(GameObject card) {
		yield return new WaitForSeconds (0.7f);
		Destroy (card);
		
	}
	/// <summary>
	/// Partway through the flip, the card is reset to half scale and given a face.
	/// </summary>
	IEnumerator UpdateCard(GameObject card) {
		yield return  new WaitForSeconds (0.5f);
		card.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		// The int overload of Random.Range excludes its upper bound, so the index is 0 to 50.
		int index = UnityEngine.Random.Range (0,51);
		card.GetComponent<CardTexture> ().SetCard (index);
	}

	public void OnClickDanhBai()
	{
		Singleton<AudioManager>.Instance.PlaySound (AudioManager.SoundEfectCard.BAI_BAY);

		// If centerPort already has more than one child, the new cards go in a row 40 units apart,
		// 40 below the last child's y. Otherwise they line up at the centre's own y.
		if (centerPort.transform.childCount>1) {
			for(int i =0;i< lstSelectCard.Count; i++) {
				iTween.MoveTo (lstSelectCard [i].gameObject, iTween.Hash ("position", new Vector3 (centerPort.transform.position.x + i * 40, centerPort.transform.GetChild(centerPort.transform.childCount-1).transform.position.y-40),
					"time", 0.5f, "onstart", "HandlerScaleCard", "onstarttarget", this.gameObject, "onstartparams", lstSelectCard [i].gameObject, "islocal", true)); 
				lstSelectCard [i].transform.parent = centerPort.transform;
				// Turning off CardTexture on played cards stops that component from handling them
				// further.
				lstSelectCard [i].gameObject.GetComponent<CardTexture> ().enabled =false;
				lstSelectCard[i].transform.SetSiblingIndex (centerPort.transform.childCount+i);
				// Removing the card from lstCard keeps it out of the hand re-layout done by
				// SortListCard.
				lstCard.Remove (lstSelectCard [i].gameObject);
			}

		} else {
			for(int i =0;i< lstSelectCard.Count; i++) {
				iTween.MoveTo (lstSelectCard [i].gameObject, iTween.Hash ("position", new Vector3 (centerPort.transform.position.x + i * 40, centerPort.transform.position.y),
					"time", 0.5f, "onstart", "HandlerScaleCard", "onstarttarget", this.gameObject, "onstartparams", lstSelectCard [i].gameObject, "islocal", true)); 
				lstSelectCard [i].transform.parent = centerPort.transform;
				lstSelectCard[i].gameObject.GetComponent<CardTexture> ().enabled =false;
				lstSelectCard[i].transform.SetSiblingIndex (i);
				lstCard.Remove (lstSelectCard [i].gameObject);
			}
		}
		// Shows effect frames 0 to 2 on the Efect_center child once the cards have moved.
		StartCoroutine (ChangeImg (centerPort.transform.FindChild ("Efect_center").gameObject, "EfectCenter_", 0, 3));
		// The selection must be cleared here, and SortListCard clears it again before laying out
		// the hand.
		lstSelectCard.Clear ();
		SortListCard ();
			
	
	}
	/// <summary>
	/// Cards grow to full size at 0.05s and shrink back to half size at 0.25s, when the play sound
	/// fires.
	/// </summary>
	IEnumerator HandlerScaleCard(GameObject obj)
	{
		yield return new WaitForSeconds (0.05f);
		iTween.ScaleTo (obj, iTween.Hash ("scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 0.1f, "easetype", "easeInOutQuad"));
		yield return  new WaitForSeconds (0.2f);
		iTween.ScaleTo (obj, iTween.Hash ("scale", new Vector3 (0.5f, 0.5f, 0.5f), "time", 0.2f, "easetype", "easeInOutQuad"));
		Singleton<AudioManager>.Instance.PlaySound (AudioManager.SoundEfectCard.DANH_BAI);
	}
	/// <summary>
	/// Efect_center waits 0.5s first, matching the card move time. Then frames begin to end-1 show
	/// 0.1s each and the object hides. Example: 0 to 3 gives three frames over 0.3s.
	/// </summary>
	public IEnumerator ChangeImg(GameObject img,string nameImg,int begin,int end )
	{
		
		if (img.name == "Efect_center") {
			yield return new WaitForSeconds(0.5f);
		} 

		img.SetActive (true);
		for (int i = begin; i < end; i++) {
			img.gameObject.GetComponent<SpriteRenderer> ().sprite = lstSprite [i];
			yield return new WaitForSeconds(0.1f);
		}
		img.SetActive (false);
	}
	public void SelectCard()
	{
		foreach (GameObject obj in lstSelectCard) {
			
		}
	}
	/// <summary>
	/// Dragging is switched off on MyFirstEasytouch.instance, so that instance must exist. Each
	/// hand card i gets sibling index i+1 and moves to player 3's x+(i+1)*50, the same spacing
	/// DrawCard uses.
	/// </summary>
	public void SortListCard()
	{
		
		lstSelectCard.Clear ();
		MyFirstEasytouch.instance.enableDrag = false;

		for (int i = 0; i < lstCard.Count; i++) {
			lstCard[i].transform.SetSiblingIndex (i+1);
			iTween.MoveTo (lstCard [i], iTween.Hash ("x", arrPlayer [3].transform.position.x + (i+1) * 50, "y", arrPlayer [3].transform.position.y,
				"time", 0.5f, "islocal", true));	

		}
	}

}
