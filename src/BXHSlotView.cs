using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The top list window of a slot game, from the web's list of players.
/// </summary>
public class BXHSlotView : PopupBase
{
	public Text txtTop;

	public void init(ArrayList top)
	{
		txtTop.text = string.Empty;
		if (top != null)
		{
			for (int i = 0; i < top.Count; i++)
			{
				Hashtable row = (Hashtable)top[i];
				txtTop.text += (i + 1) + ". " + row["username"] + " " + Utility.Convert.Chip(row["money"]) + "\n";
			}
		}
	}
}
