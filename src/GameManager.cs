using System.Collections.Generic;
using Sfs2X.Entities;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's state, kept across scenes: the player, the current room, the hall's lists and the
/// feature flags. Its Update pumps the server connection.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public UserInfoModel userInfo;
	public SttModel stt = new SttModel();
	public ContactModel contact = new ContactModel();
	public BannerModel banner = new BannerModel();
	public Font font;

	public Room room;
	public HallRoomModel hallScenceSelect;
	public List<HallRoomModel> hallRooms = new List<HallRoomModel>();
	public List<MiniGameModel> lstMiniGame = new List<MiniGameModel>();
	public List<int> lstOpenGameID = new List<int>();
	public ESceneName ESCENE_LOBBY = ESceneName.Lobby;

	/// <summary>
	/// The server's code string: number pairs open games, letter pairs open features.
	/// </summary>
	public string lstEF = "";
	public string btnWN;
	public string btnWU;

	// Each flag true means that feature is disabled.
	public bool adps, arms, adt, at, aitx, ammg, agc, asoi, alm, ahe, adc, adi, ads, afb;
	public bool isShowW;
	public bool isReceiveEvent;
	public bool isSolo;
	public bool isRegisOut;
	public bool fromLogin;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		NetworkEngine.ProcessEvents();
	}

	/// <summary>
	/// Hands the server's events to the scene's handler, then loads the scene.
	/// </summary>
	public void LoadLevel(ESceneName scene)
	{
		switch (scene)
		{
			case ESceneName.Hall:
				NetworkEngine.roomHandler = ManagerSingleton<HallManager>.Instance;
				break;
			case ESceneName.Lobby:
				NetworkEngine.roomHandler = ManagerSingleton<LobbyManager>.Instance;
				break;
			case ESceneName.LobbySlot:
				NetworkEngine.roomHandler = ManagerSingleton<LobbySlotManager>.Instance;
				break;
			case ESceneName.MyNhan:
				NetworkEngine.roomHandler = GamePlayMyNhanManager.Instance;
				break;
			default:
				NetworkEngine.roomHandler = null;
				break;
		}
		SceneManager.LoadScene(scene.ToString());
	}
}
