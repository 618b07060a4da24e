/*
 * Represents one selectable row in the invite list. SetData fills the name, money and avatar, and
 * each click flips the row's own Image on or off, with isSelect mirroring that state for
 * InviteView to read when sending invites.
 */
using UnityEngine;
using UnityEngine.UI;
public class InviteItem : MonoBehaviour
{
	public Text txtUserName;
	public RawImage ImgAvatar;
	public Text txtMoney;
	public bool isSelect;
    public GameObject isWP;
    public GameObject isElse;
    private void Awake()
    {
		GetComponent<Button>().onClick.AddListener(() => {OnClick();});
    }
	// Use this for initialization
	void Start()
	{
	}
	private void OnClick()
	{
		// Selection is read from the Image's current state rather than from isSelect, so the Image
		// decides and isSelect is rewritten to match it.
		if (GetComponent<Image>().isActiveAndEnabled == true)
		{
			isSelect = false;
		}
		else
		{
			isSelect = true;
		}
		GetComponent<Image>().enabled = isSelect;
	}
	// Update is called once per frame
	void Update()
	{

	}
	public void SetData(string userName,long money,string avatar)
	{
        isWP.gameObject.SetActive(false);
        isElse.gameObject.SetActive(true);
        ImgAvatar.transform.parent.GetComponent<Mask>().enabled = true;
        txtUserName.text = userName;
		txtMoney.text = money.ToString();
		
		if (avatar != string.Empty)
		{
			ServerWeb.GetImageFromUrl(avatar, null, (texture) =>
			{
				ImgAvatar.texture = texture;
			});
		}
		

	}
}
