using UnityEngine;

/// <summary>
/// A box of the timed box popup.
/// </summary>
public class HopQua : MonoBehaviour
{
	public GamePlayDapHopView game;
	public int so_luong;
	public int loai_qua;
	public byte id;
}
