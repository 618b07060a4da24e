using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Utility
{
	/// <summary>
	/// Puts the game's font on every Text under the object.
	/// </summary>
	public static void ChangeFrontInObject(GameObject obj)
	{
		foreach (Text text in obj.GetComponentsInChildren<Text>(true))
		{
			text.font = Singleton<GameManager>.Instance.font;
		}
	}

	public static void ShowDebugLog(object message)
	{
		Debug.Log(message);
	}

	public static void ShowErrorLog(string message)
	{
		Debug.LogError(message);
	}

	public static int[] GetIntArrayFromByteArray(byte[] bytes)
	{
		return Array.ConvertAll(bytes, b => (int)b);
	}

	public static class Convert
	{
		/// <summary>
		/// Money with thousands separators: 1234567 gives "1,234,567".
		/// </summary>
		public static string Chip(object money)
		{
			return System.Convert.ToDecimal(money, CultureInfo.InvariantCulture).ToString("#,##0", CultureInfo.InvariantCulture);
		}

		public static string TimeToStringShort(DateTime time)
		{
			return time.ToString("HH:mm dd/MM", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// True when ch is the MD5 of tn, in hex.
		/// </summary>
		public static bool CheckSum(string ch, string tn)
		{
			string md5 = BitConverter.ToString(MD5.HashData(Encoding.UTF8.GetBytes(tn))).Replace("-", string.Empty);
			return string.Equals(ch, md5, StringComparison.OrdinalIgnoreCase);
		}
	}
}
