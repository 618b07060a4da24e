/// <summary>
/// Base of every request the client sends; its public fields are the request's parameters.
/// </summary>
public class ActionBase
{
	/// <summary>
	/// SFSDataModelFactory.ToSFSObject writes these two fields before a subclass's own.
	/// NetworkEngine also uses the class name as the extension name, so renaming a request class
	/// changes what the server receives.
	/// </summary>
	public byte command;
	public byte action;
}

public class CommandRequest : ActionBase
{
	/// <summary>
	/// These are byte values for the constructor's command argument. HallItem passes 2 with a
	/// game's id instead.
	/// </summary>
	public const byte GetListBetting = 3;
	public const byte GetConfig = 4;

	public int gameId;

	/// <summary>
	/// gameId defaults to 0 and is still sent, because every public int field is written.
	/// </summary>
	public CommandRequest(byte command, int gameId = 0)
	{
		this.command = command;
		this.gameId = gameId;
	}
}

/// <summary>
/// Sets neither command nor action, so both go to the server as 0.
/// </summary>
public class CreatNuoiGaRoomRequest : ActionBase
{
	public int gameId;

	public CreatNuoiGaRoomRequest(int gameId)
	{
		this.gameId = gameId;
	}
}

public class InviteAction : ActionBase
{
	/// <summary>
	/// The names go as a UTF string array; a null array matches no branch of ToSFSObject and is
	/// left out.
	/// </summary>
	public string[] userNames;

	public InviteAction(string[] userNames)
	{
		this.userNames = userNames;
	}
}

public class SendJoinRoom : ActionBase
{
	public int gameId;
	public int roomId;
	/// <summary>
	/// A null pass is left out of the request, while an empty string is sent.
	/// </summary>
	public string pass;

	public SendJoinRoom(int gameId, int roomId, string pass)
	{
		this.gameId = gameId;
		this.roomId = roomId;
		this.pass = pass;
	}
}

public class SendJoinRoomBetting : ActionBase
{
	public int gameId;
	public long betting;
	public string currency;
	public bool isSolo;

	public SendJoinRoomBetting(int gameId, long betting, string currency, bool isSolo)
	{
		this.gameId = gameId;
		this.betting = betting;
		this.currency = currency;
		this.isSolo = isSolo;
	}
}

/// <summary>
/// Carries only command and action, both 0 here.
/// </summary>
public class QuickGameRequest : ActionBase
{
}

public class CreateRoomRequest : ActionBase
{
	public int gameId;
	public string name;
	public string pass;
	public long betting;
	public int maxPlayers;
	public byte kieuChoi;

	public CreateRoomRequest(int gameId, string name, string pass, long betting, int maxPlayers, byte kieuChoi)
	{
		this.gameId = gameId;
		this.name = name;
		this.pass = pass;
		this.betting = betting;
		this.maxPlayers = maxPlayers;
		this.kieuChoi = kieuChoi;
	}
}

/// <summary>
/// A spin of the slot game on the chosen lines.
/// </summary>
public class StartGPNuoiGaModel : ActionBase
{
	public long betting;
	/// <summary>
	/// pots goes as a ByteArray; an empty array is still sent, a null one is not.
	/// </summary>
	public byte[] pots;
	public string currency;

	public StartGPNuoiGaModel(long betting, byte[] pots, string currency)
	{
		command = (byte)ServerCommand.SMGH_ACTION_TURN_SLOT;
		action = (byte)E_SLOT_ACTION.SPIN;
		this.betting = betting;
		this.pots = pots;
		this.currency = currency;
	}
}

public class ActionSendOpentCoffer : ActionBase
{
	/// <summary>
	/// Same byte type as HopQua.id.
	/// </summary>
	public byte id;

	public ActionSendOpentCoffer(byte id)
	{
		command = (byte)ServerCommand.SMGH_ACTION_TURN_SLOT;
		action = (byte)E_SLOT_ACTION.OPENT_COFFER;
		this.id = id;
	}
}

public class SendOpendCardRequestXiTo : ActionBase
{
	public byte cardId;

	public SendOpendCardRequestXiTo(byte cardId)
	{
		this.cardId = cardId;
	}
}
