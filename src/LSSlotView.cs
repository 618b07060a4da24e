using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The history window of a slot game: one line per saved round.
/// </summary>
public class LSSlotView : PopupBase
{
	public Text txtHistory;

	public void init(List<string[]> results)
	{
		txtHistory.text = string.Join("\n", results.ConvertAll(row => string.Join(" | ", row)));
	}
}
