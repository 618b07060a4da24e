using System;
using System.IO;
using Sfs2X;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What the first scene holds (the persistent objects) and a builder per scene: each makes the
/// objects its scripts' fields reference, with blank placeholder art, and wires the buttons a scene
/// would wire.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// Starts a fresh engine and server, registers the scenes and makes the persistent objects. The
	/// player, the code string and the fan page stand for what the login (not here) would set.
	/// </summary>
	public static void Boot()
	{
		Engine.Reset();
		GameServer.Reset();
		NetworkEngine.roomHandler = null;
		ServerWeb.host = new Uri(WebFolder()).AbsoluteUri + "/";
		Engine.RegisterScene("Hall", BuildHall);
		Engine.RegisterScene("Lobby", BuildLobby);
		Engine.RegisterScene("LobbySlot", BuildLobbySlot);
		Engine.RegisterScene("MyNhan", BuildSlot);
		Engine.RegisterScene("Test", BuildCardTest);
		Engine.Build(() =>
		{
			GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
			gameManager.font = new Font { name = "game-font" };
			gameManager.userInfo = new UserInfoModel { username = "player1", fullName = "", money = 1000000, xu = 5000 };
			gameManager.fromLogin = true;
			gameManager.lstEF = "cdnc21cn18html130614nt01160704ctqtbbttcmphix031508wdsk1905hi02he231209dtmb";
			gameManager.contact.fb_page = "https://facebook.com/game.fanpage";
			BuildUIManager();
			BuildAudioManager();
			BuildLoading();
		});
		UIManager.Instance.closeWaitting();
	}

	/// <summary>
	/// stubs/web, the web server's stand-in, found above the program's folder.
	/// </summary>
	static string WebFolder()
	{
		DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (!Directory.Exists(Path.Combine(dir.FullName, "stubs", "web")))
		{
			dir = dir.Parent;
		}
		return Path.Combine(dir.FullName, "stubs", "web");
	}

	static void BuildUIManager()
	{
		UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
		Transform box = Child(ui.transform, "MessageBox", false).transform;
		ui.messageBox = box.gameObject;
		ui.txtMessage = Label(box, "txtMessage");
		Btn(box, "btnCloseMessage", ui.CloseMessage);
		box = Child(ui.transform, "ConfirmBox", false).transform;
		ui.confirmBox = box.gameObject;
		ui.txtConfirm = Label(box, "txtConfirm");
		Btn(box, "btnOk", ui.OnConfirmOk);
		Btn(box, "btnCancel", ui.OnConfirmCancel);
		Transform prefabs = Child(ui.transform, "Prefabs", false).transform;
		foreach (Action<Transform> window in windows)
		{
			window(prefabs);
		}
		for (int i = 0; i < prefabs.childCount; i++)
		{
			ui.windowPrefabs.Add(prefabs.GetChild(i).gameObject);
		}
	}

	static void BuildAudioManager()
	{
		GameObject go = new GameObject("AudioManager");
		AudioManager audio = go.AddComponent<AudioManager>();
		audio.sound = go.AddComponent<AudioSource>();
		audio.music = go.AddComponent<AudioSource>();
		audio.clips = Array.ConvertAll((AudioManager.SoundEfectCard[])Enum.GetValues(typeof(AudioManager.SoundEfectCard)), e => new AudioClip { name = e.ToString().ToLower() });
	}

	static void BuildLoading()
	{
		Loading loading = new GameObject("Loading").AddComponent<Loading>();
		loading.loading = Child(loading.transform, "imgLoading");
		loading.txt = Label(loading.transform, "txtLoading");
	}

	/// <summary>
	/// The builders of the window prefabs UIManager opens by name, each under the given holder.
	/// </summary>
	static readonly Action<Transform>[] windows = { HallWindows, SlotWindows, InviteWindow, ExchangeWindow, DapHopWindow };

	public static GameObject Child(Transform parent, string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		go.SetActive(active);
		return go;
	}

	public static T Add<T>(Transform parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	public static Text Label(Transform parent, string name, string text = "")
	{
		Text label = Add<Text>(parent, name);
		label.text = text;
		return label;
	}

	/// <summary>
	/// A button with the click sound, wired to the given call when there is one.
	/// </summary>
	public static Button Btn(Transform parent, string name, UnityAction onClick = null)
	{
		Button button = Add<Button>(parent, name);
		button.gameObject.AddComponent<ButtonClick>();
		if (onClick != null)
		{
			button.onClick.AddListener(onClick);
		}
		return button;
	}

	public static Sprite Blank(string name)
	{
		return new Sprite { name = name };
	}
}
