using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ButtonClick : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        Utility.ChangeFrontInObject(gameObject);
        Button bt = gameObject.GetComponent<Button>();
        if (bt != null)
        {
			// The click sound is added alongside the existing listeners. Objects without a Button
			// still get the font change.
			bt.onClick.AddListener(() =>
				{ 
					Singleton<AudioManager>.Instance.PlaySound(AudioManager.SoundEfectCard.BUTTON_CLICK);
				}
			);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
