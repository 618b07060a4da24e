/// <summary>
/// The "command" byte of the slot game's answers.
/// </summary>
public enum ServerCommand : byte
{
	REFRESH_GAME = 1,
	SMGW_MESSAGE_WARNING = 2,
	S_MYNHAN_UPDATE_GAME = 3,
	S_MYNHAN_FINISH = 5,
	SMGL_LOBBY_KICK_USER = 6,
	PDA_UPDATE_JAR_MYNHAN = 7,
	UPDATE_NEW_MATCH = 8,
	SMGH_ACTION_TURN_SLOT = 20
}

public enum E_SLOT_ACTION : byte
{
	SPIN = 1,
	BET = 2,
	OPENT_COFFER = 3,
	CHICKEN = 4,
	UPDATE_AWARD = 9
}

public enum E_GAME_STATUS : byte
{
	SPINNING = 1,
	FINISH = 2,
	MATADOR_START = 3
}

public enum eDisplayMessageType : byte
{
	SHORT_TIME = 1,
	LONG_TIME = 2,
	RUNNING_MESSAGE_TOP_BIG_BUTTON_DIALOG = 3
}

public enum eDialogSureType
{
	eQuit,
	eQuitRoom,
	eInvite
}

/// <summary>
/// Scene names; a hall room names its game's scene with one of them.
/// </summary>
public enum ESceneName
{
	Login,
	Hall,
	Lobby,
	LobbySlot,
	MyNhan,
	TLMN,
	Phom,
	XiTo,
	Poker,
	Test
}

/// <summary>
/// The game ids this client can play.
/// </summary>
public enum EGame
{
	TLMN = 1,
	Phom = 2,
	XiTo = 3,
	Poker = 4,
	MyNhan = 8
}

/// <summary>
/// The table games of the hall; those missing from EGame show only as web or solo games.
/// </summary>
public enum ENormalGame
{
	TLMN = 1,
	Phom = 2,
	XiTo = 3,
	Poker = 4,
	BaCay = 5,
	Lieng = 6,
	Sam = 14
}

public enum ESlotGame
{
	MyNhan = 8
}

public enum ESide
{
	Side_0,
	Side_1,
	Side_2,
	Side_3
}

public enum ViewPopup
{
	Lobby = 20
}

public enum ViewPopupSlot
{
	Lobby = 21
}
