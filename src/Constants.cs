/// <summary>
/// Notification ids of the lobbies, the hall and the dialogs.
/// </summary>
public static class notify
{
	/// <summary>
	/// These ids run from 1001 to 1025 with no gaps. NotifyConst uses the 2000s and MyNhanConst the
	/// 3000s, so no id in one group equals an id in another.
	/// </summary>
	public const uint UPDATE_PLAYER = 1001;
	public const uint UPDATE_LOBBY_PLAYERINFO = 1002;
	public const uint UPDATE_MONEY_PLAYER = 1003;
	public const uint UPDATE_BETTING = 1004;
	public const uint GET_LIST_BETTING = 1005;
	public const uint GET_CONFIG = 1006;
	public const uint DISCONNECTION = 1007;
	public const uint JOIN_ROOM = 1008;
	public const uint QUICK_GAME = 1009;
	public const uint CREATE_ROOM = 1010;
	public const uint EXIT_LOBBY = 1011;
	public const uint ADD_LOBBY_ROOM = 1012;
	public const uint UPDATE_LOBBY_ROOM = 1013;
	public const uint REMOVE_LOBBY_ROOM = 1014;
	public const uint ADVANCE_SEARCH_ROOM = 1015;
	public const uint UPDATE_SHOW_CHAT = 1016;
	public const uint RESPONSE_REFUSE_JOIN_ROOM = 1017;
	public const uint RUNNING_MESSAGE = 1018;
	public const uint UPDATE_LIST_INVITE = 1019;
	public const uint UPDATE_LIST_INVITE_BO = 1020;
	public const uint GET_RATE_IP_XU = 1021;
	public const uint UPDATE_RATE_IP_XU = 1022;
	public const uint SEND_EXCHANGE_IP_XU = 1023;
	public const uint UPDATE_LIST_HALL_ROOM = 1024;
	public const uint UPDATE_LIST_MINI_GAME = 1025;
}

/// <summary>
/// Notification ids of the slot game.
/// </summary>
public static class NotifyConst
{
	/// <summary>
	/// These ids run from 2001 to 2010.
	/// </summary>
	public const uint MYNHAN_REFRESH_GAME = 2001;
	public const uint UPDATE_GAME_VALUE = 2002;
	public const uint MYNHAN_UPDATE_PLAYER = 2003;
	public const uint SHOW_RESULT_SLOT = 2004;
	public const uint SHOW_RESULT_MYNHAN = 2005;
	public const uint UPDATE_CHICKEN_PRISE = 2006;
	public const uint SHOW_RESULT_MATADOR = 2007;
	public const uint MYNHAN_BET = 2008;
	public const uint MYNHAN_BIG_WIN = 2009;
	public const uint CNCNCN = 2010;
}

public static class MyNhanConst
{
	/// <summary>
	/// These ids run from 3001 to 3003.
	/// </summary>
	public const uint UPDATE_VALUE_AWARD = 3001;
	public const uint UPDATE_JAR = 3002;
	public const uint START_NEW_MATCH = 3003;
}

/// <summary>
/// The "command" byte of the server's zone-level answers.
/// </summary>
public static class CommandResponse
{
	/// <summary>
	/// The values are not contiguous: 1, 3, 10 to 13, and 18.
	/// </summary>
	public const byte LIST_HALL_ROOM = 1;
	public const byte UPDATE_BETTING = 3;
	public const byte AddDiamond = 10;
	public const byte BUT_INGAME = 11;
	public const byte INVITE = 12;
	public const byte RUNNING_MESSAGE = 13;
	public const byte LIST_MINI_GAME = 18;
}

public static class ViewName
{
	/// <summary>
	/// These must equal the names the builders give the window objects; InviteWindow and
	/// SlotWindows use these constants for that.
	/// </summary>
	public const string INVITE_UI = "ui_invite";
	public const string CHAT_MESSAGE_UI = "ui_chat_message";
	public const string HISTORY_SLOT_LS = "ui_history_big_slot";
}

public class Fields
{
	/// <summary>
	/// A nested class that holds a key name as a constant.
	/// </summary>
	public class SFSItem
	{
		/// <summary>
		/// The key of a room join error's message.
		/// </summary>
		public const string MESSAGE = "errorMessage";
	}
}
