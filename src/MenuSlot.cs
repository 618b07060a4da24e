/*
 * Runs the slot game's side menu. It handles the music and sound toggles, where on means muted, a
 * slide-in panel, and buttons that open the history window or request the IP top list.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuSlot : MonoBehaviour
{
	public GameObject bgMenu;
	public Image btnHideMenu;
	bool isShow = false;
	public Toggle toggleMusic;
	public Toggle toggleAudio;
	public Text txtName;
	// Use this for initialization
	void Start()
	{
		toggleAudio.onValueChanged.AddListener(OnChangeAudio);
		toggleMusic.onValueChanged.AddListener(OnChangeMusic);
		if (PlayerPrefs.HasKey("sound"))
		{
			// A stored volume of 0 or below turns the toggle on. Because the listener is already
			// attached, changing isOn here calls OnChangeAudio, which reapplies the muted state
			// through AudioManager.
			toggleAudio.isOn = PlayerPrefs.GetFloat("sound", 1) <= 0;
		}
		if (PlayerPrefs.HasKey("music"))
		{
			toggleMusic.isOn = PlayerPrefs.GetFloat("music", 1) <= 0;
		}
		if (Singleton<GameManager>.Instance.userInfo.fullName.Trim() == string.Empty)
		{
			txtName.text = Singleton<GameManager>.Instance.userInfo.username;
		}
		else
		{
			txtName.text = Singleton<GameManager>.Instance.userInfo.fullName;
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
	private void OnChangeMusic(bool isOn)
	{
		Singleton<AudioManager>.Instance.OnOffMusic(!isOn);
	}
	private void OnChangeAudio(bool isOn)
	{
		Singleton<AudioManager>.Instance.OnOffSound(!isOn);
	}
	public void onMenuClick()
	{
		if (isShow)
		{
			iTween.MoveTo(bgMenu, iTween.Hash("time", 0.2f, "x", 0, "islocal", true));
			isShow = false;
			// The hide button catches raycasts only while the panel sits at local x -540, so
			// clicks pass through it once the panel slides back to 0.
			btnHideMenu.raycastTarget = false;
		}
		else
		{
			iTween.MoveTo(bgMenu, iTween.Hash("time", 0.2f, "x", -540, "islocal", true));
			isShow = true;
			btnHideMenu.raycastTarget = true;
		}
	}

    public void ShowHistory()
    {
        UIManager.Instance.openWindow(ViewName.HISTORY_SLOT_LS);
		// The window is looked up by its view name right after opening, and init runs only if it
		// was found.
		GameObject uiMayMan = GameObject.Find(ViewName.HISTORY_SLOT_LS);
		if (uiMayMan != null)
		{
			uiMayMan.GetComponent<LSSlotView>().init(GamePlayBase<GamePlayMyNhanManager>.Instance.results);
		}
    } 

    public virtual void GetTop()
    {
        GamePlayBase<GamePlayMyNhanManager>.Instance.GetTop("IP");
    }
}
