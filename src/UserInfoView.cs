using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's money and xu in the hall.
/// </summary>
public class UserInfoView : MonoBehaviour
{
	public Text txtMoney;
	public Text txtXu;

	void Start()
	{
		txtMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);
		txtXu.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.xu);
	}
}
