/// <summary>
/// The logged-in player.
/// </summary>
public class UserInfoModel
{
	public string username;
	public string fullName = "";
	public long money;
	public long xu;
}

/// <summary>
/// The names the server configures for the two currencies.
/// </summary>
public class SttModel
{
	public string currentNameIP = "IP";
	public string currentNameXu = "Xu";
	public string currentLongNameIP = "IP";
	public string currentLongNameXu = "Xu";
}

public class ContactModel
{
	public string fb_page;
}

public class BannerModel
{
	public string[] images;
	public string[] urls;
}

public class MiniGameModel
{
	public int gameId { get; set; }
	public bool isDaemonRoom { get; set; }
}

public class HallRoomModel
{
	public int gameId { get; set; }
	public string name { get; set; }
	public string scene { get; set; }
	public string webview_url { get; set; }
	public bool isSolo { get; set; }
}
