using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A bet line of the slot game, named by its number; a click selects or clears it.
/// </summary>
public class NuoiGaSlostInfor : MonoBehaviour
{
	public GameObject selected;
	public bool isActive;

	void Awake()
	{
		GetComponent<Button>().onClick.AddListener(() => { Select(!isActive); });
	}

	public void Select(bool active)
	{
		isActive = active;
		selected.SetActive(active);
	}
}
