using System.Collections;

public class RequestUpdateRewardModel : ActionBase
{
    /// <summary>
    /// The turn command with the award action selects the award table request on the server.
    /// </summary>
    public RequestUpdateRewardModel() : base()
    {
        command = (byte)ServerCommand.SMGH_ACTION_TURN_SLOT;
        action = (byte)E_SLOT_ACTION.UPDATE_AWARD;
    }
}

public class UpdateAwardModel : ModelBase
{
    public UpdateAwardModel() : base() { }

    public ItemsInforMyNhanModel[] itemsInfo { get; set; }
}

public class AwadsMyNhanModel
{
    /// <summary>
    /// Số nhân
    /// </summary>
    public byte number { get; set; }

    /// <summary>
    /// Its meaning depends on awardType: a bet multiplier for money, a percent for jar, and a count
    /// for free_turn and lucky_coffer.
    /// </summary>
    public int ratio { get; set; }

    /// <summary>
    /// Loại trả thưởng = ["none","free_turn","jar","lucky_coffer","money"]
    /// </summary>
    public string awardType { get; set; }

    /// <summary>
    /// Đôốt số 
    /// </summary>
    public byte pot { get; set; }

    /// <summary>
    /// vị trí của giỏ
    /// </summary>
    public byte id { get; set; }
}

/// <summary>
/// A spin result, and also one entry of the award table in UpdateAwardModel.
/// </summary>
public class ItemsInforMyNhanModel
{
    public AwadsMyNhanModel[] awards { get; set; }

    public byte id { get; set; }

    public PlayerHandBaCayModel player { get; set; }

    /// <summary>
    /// Result display time in milliseconds before the next round can start.
    /// </summary>
    public long time { get; set; }

    public int freeTurnSize { get; set; }
}

public class OpentCofferMyNhanModel
{
    public SummaryMyNhanModel summary { get; set; }

    public AwadsMyNhanModel[] results { get; set; }
}

public class SummaryMyNhanModel
{
    public ArrayList lotteryCodes { get; set; }

    public long moneyExchange { get; set; }
}

public class JarUpdate
{
    public string currency { get; set; }
    public long money { get; set; }
    public JarExtraParams extraParams { get; set; }
}

public class JarExtraParams
{
    public long betting { get; set; }
}

public class UpdateGameNuoiGaModel
{
    public string currency { get; set; }
    public long betting { get; set; }
}

public class PotInforModel
{
}
