using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the award table: a symbol and what its lines pay.
/// </summary>
public class WinSlostchip : MonoBehaviour
{
	public byte id;
	public Image imgItem;
	public Text txtAward;

	public void SetDataMyNhan(ItemsInforMyNhanModel model, Sprite sprite)
	{
		imgItem.sprite = sprite;
		txtAward.text = string.Empty;
		foreach (AwadsMyNhanModel award in model.awards)
		{
			txtAward.text += award.number + ": " + award.ratio + " " + award.awardType + "\n";
		}
	}
}
