/*
 * Rewrites this object's UI Text label once, in Start, using names stored on GameManager's stt
 * object. With isSetFull, the whole label becomes currentNameIP, or currentNameXu when isXu is
 * set, and nothing else runs. Otherwise the label's "IP"/"Pi" tokens and then its "Xu"/"XU" tokens
 * are replaced. The long names are used when isVietTat is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class ChangeTextIPtoOther : MonoBehaviour
{
    private Text text;
    public bool isSetFull;
    public bool isXu;
    public bool isVietTat;
    void Start()
    {
        text = gameObject.GetComponent<Text>();
        // The full-replace path reads GetComponent directly and does not use the cached text.
        if (isSetFull)
        {
            if (!isXu)
            {
                gameObject.GetComponent<Text>().text = Singleton<GameManager>.Instance.stt.currentNameIP;
            }
            else
            {
                gameObject.GetComponent<Text>().text = Singleton<GameManager>.Instance.stt.currentNameXu;
            }

            // Skip token replacement, because the label was already overwritten in full.
            return;
        }

        // On the replacement path, a missing Text component leaves the object untouched.
        if (text != null)
        {
            string t = text.text;
            // Example: "100 IP" with currentNameIP "Gold" becomes "100 Gold". Both spellings are
            // replaced in turn.
            if (t.Contains("IP") || t.Contains("Pi"))
            {
                if (!isVietTat)
                {
                    t = t.Replace("IP", Singleton<GameManager>.Instance.stt.currentNameIP);
                    t = t.Replace("Pi", Singleton<GameManager>.Instance.stt.currentNameIP);
                }
                else
                {
                    t = t.Replace("IP", Singleton<GameManager>.Instance.stt.currentLongNameIP);
                    t = t.Replace("Pi", Singleton<GameManager>.Instance.stt.currentLongNameIP);
                }
                gameObject.GetComponent<Text>().text = t;
            }

            // This checks t, which already holds the IP replacement, so a label with both kinds of
            // token keeps both replacements.
            if (t.Contains("Xu") || t.Contains("XU"))
            {
                if (!isVietTat)
                {
                    t = t.Replace("Xu", Singleton<GameManager>.Instance.stt.currentNameXu);
                    t = t.Replace("XU", Singleton<GameManager>.Instance.stt.currentNameXu);
                }
                else
                {
                    t = t.Replace("Xu", Singleton<GameManager>.Instance.stt.currentLongNameXu);
                    t = t.Replace("XU", Singleton<GameManager>.Instance.stt.currentLongNameXu);
                }
                gameObject.GetComponent<Text>().text = t;
            }
        }
    }
	void Update () {
	
	}
}
