using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The exchange window ("ui_exchange"): the rate, an amount of IP to change into xu, and the
/// player's money and xu.
/// </summary>
public class ExchangeIpToXu : MonoBehaviour
{
	public Text txtRate;
	public Text txtMoney;
	public Text txtXu;
	public InputField inputAmount;
	public Button btnExchange;

	void Awake()
	{
		MVC.entrance.gate.Gate.instance.registerMediator(new ExchangeIpToXuMediator(this));
		btnExchange.onClick.AddListener(OnExchange);
	}

	void Start()
	{
		MVC.entrance.gate.Gate.instance.sendNotification(notify.GET_RATE_IP_XU);
		RefreshData();
	}

	void OnDestroy()
	{
		MVC.entrance.gate.Gate.instance.removeMediator(37);
	}

	public void SetValue(float rate)
	{
		txtRate.text = "1 : " + rate;
	}

	/// <summary>
	/// Sends the typed amount; an empty or bad one sends nothing.
	/// </summary>
	public void OnExchange()
	{
		long amount;
		if (long.TryParse(inputAmount.text, out amount))
		{
			MVC.entrance.gate.Gate.instance.sendNotification(notify.SEND_EXCHANGE_IP_XU, amount);
		}
	}

	public void RefreshData()
	{
		txtMoney.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.money);
		txtXu.text = Utility.Convert.Chip(Singleton<GameManager>.Instance.userInfo.xu);
	}
}
