/// <summary>
/// These are plain models filled by SFSDataModelFactory, whose keys must match these property names
/// exactly. BettingTableModel holds one ResultBettingTableModel per currency, and
/// LobbyView.ShowListTable prints each one on its own line. ModelBase has no members.
/// </summary>
public class ModelBase
{
}

public class PlayerModel
{
	public string userName { get; set; }
	public long money { get; set; }
	public string avatar { get; set; }
}

public class PlayerHandBaCayModel
{
	public long moneyExchange { get; set; }
}

public class BettingTableModel
{
	public ResultBettingTableModel[] result { get; set; }
}

/// <summary>
/// The stakes of one currency.
/// </summary>
public class ResultBettingTableModel
{
	public const string CurrencyIP = "IP";
	public const string CurrencyXU = "XU";

	public string currency { get; set; }
	public long[] bettingValues { get; set; }
}

public class RunningMessageModel
{
	public string content { get; set; }
	public string target { get; set; }
	public string targetId { get; set; }
	public int number { get; set; }
	public bool isIngame { get; set; }
}
