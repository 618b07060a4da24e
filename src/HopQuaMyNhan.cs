using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One box in the lucky box popup; it asks the server to open it, and the reply is shown through
/// Show.
/// </summary>
public class HopQuaMyNhan : MonoBehaviour {

    private const int MA_DU_THUONG = 0;
    private const int MUC_CUOC = 1;

    public PopupMoHop popupMoHop;
    public Text txtQua;
    public Image hop_qua;
    public Sprite hop_qua_mo;

    public int so_luong;
    public int loai_qua;
    public byte id;

    bool da_mo = false;
    float time;

    void Start () {
        gameObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            OnClick();
        });
        // Shake delay is counted in frames times timeScale, not seconds: 100 to 400 frames, and it
        // pauses while timeScale is 0.
        time = UnityEngine.Random.Range(100, 400);
    }
	
	void Update () {
        time -= Time.timeScale;
        if (time <= 0 && !da_mo)
        {
            time = UnityEngine.Random.Range(100, 400);
            iTween.ShakePosition(gameObject, iTween.Hash("x", 0.2f, "y", 0.2f, "time", .5f, "islocal", false));
        }
        	
	}

    public void OnClick()
    {
        // The click is sent only while picks remain; the count goes down only when the server
        // reply comes in OnCoffer.
        if (popupMoHop.so_lan_mo_hop > 0)
        {
            NetworkEngine.SendGamePlayExtensionRequest(new ActionSendOpentCoffer(id));
        }
        else
        {
            popupMoHop.message.SetActive(true);
        }

    }

    public void Show(AwadsMyNhanModel model, long betting)
    {
        // Disabling the button stops repeat open requests for a box that is already open.
        gameObject.GetComponent<Button>().enabled = false;
        da_mo = true;
        hop_qua.sprite = hop_qua_mo;
        hop_qua.SetNativeSize();
        if (model.awardType == "none")
        {
            txtQua.text = "Chúc bạn may mắn\nlần sau";
            txtQua.gameObject.SetActive(true);
        }
        else if (model.awardType == "money")
        {
            txtQua.text = model.ratio + " x " + betting;
            txtQua.gameObject.SetActive(true);
        }
    }

}
