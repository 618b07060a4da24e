using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts the Text's number up or down to a new value over a short time.
/// </summary>
public class TextJumping : MonoBehaviour
{
	const float jumpTime = 0.5f;
	double shown;
	Coroutine jump;

	public void updateText(double value)
	{
		if (jump != null)
		{
			StopCoroutine(jump);
		}
		if (gameObject.activeInHierarchy)
		{
			jump = StartCoroutine(Jump(shown, value));
		}
		else
		{
			Show(value);
		}
	}

	IEnumerator Jump(double from, double to)
	{
		for (float time = 0; time < jumpTime; time += Time.deltaTime)
		{
			Show(from + (to - from) * time / jumpTime);
			yield return null;
		}
		Show(to);
	}

	void Show(double value)
	{
		shown = value;
		GetComponent<Text>().text = Utility.Convert.Chip(value);
	}
}
