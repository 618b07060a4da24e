/// <summary>
/// A table of the table lobby.
/// </summary>
public class LobbyRoom
{
	public int id;
	public string name;
	public long betting;
	public int players;
	public int maxPlayers;
	public string password = "";
}

/// <summary>
/// The advanced search: the tables of this stake.
/// </summary>
public class AdvanceSearchModel
{
	public long betting;
}
