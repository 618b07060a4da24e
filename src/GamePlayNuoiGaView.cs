using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The part of the chicken-raising game's view that its timed box popup reads.
/// </summary>
public class GamePlayNuoiGaView : MonoBehaviour
{
	public static GamePlayNuoiGaView instance;

	public int countCoffer;
	/// <summary>
	/// Milliseconds.
	/// </summary>
	public long timeCoffer;
	public List<HopQua> lstCoffer = new List<HopQua>();

	void Awake()
	{
		instance = this;
	}
}
