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
            return "ui_history_big_slot";
        }
    }

}
