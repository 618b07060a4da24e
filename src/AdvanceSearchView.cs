using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The advanced search of the table lobby: the tables of the typed stake.
/// </summary>
public class AdvanceSearchView : MonoBehaviour
{
	public InputField inputBetting;

	void Awake()
	{
		MVC.entrance.gate.Gate.instance.registerMediator(new AdvanceSearchMediator(this));
	}

	void OnDestroy()
	{
		MVC.entrance.gate.Gate.instance.removeMediator(10);
	}

	public void OnSearch()
	{
		long betting;
		if (long.TryParse(inputBetting.text, out betting))
		{
			MVC.entrance.gate.Gate.instance.sendNotification(notify.ADVANCE_SEARCH_ROOM, new AdvanceSearchModel { betting = betting });
		}
	}
}
