/*
 * Holds a public CanvasGroup reference; the class has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;using System ;

public class CardDrag : MonoBehaviour {
	public CanvasGroup canvasGroup;

}
