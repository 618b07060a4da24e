using UnityEngine;

public class LSBigSlotView : LSSlotView
{


    /// <summary>
    /// Name the UI manager uses to find this history window.
    /// </summary>
    public override string uiName
    {
        get
        {
            return ViewName.HISTORY_SLOT_LS;
        }
    }

}
