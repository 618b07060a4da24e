/*
 * Subclass of BXHSlotView whose only change is reporting its window name, "ui_top_big_slot".
 */
using UnityEngine;
using DG.Tweening;

public class BXHBigSlotView : BXHSlotView {

    public override string uiName{

        get { return "ui_top_big_slot"; }

    }


}
