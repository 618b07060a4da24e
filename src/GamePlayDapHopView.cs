using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Timed box popup: 24 boxes on a 5-wide grid, closing itself when the countdown ends.
/// </summary>
public class GamePlayDapHopView : PopupBase
{
    public override string uiName
    {
        get
        {
            return "ui_dap_hop";
        }
    }

    public int so_lan_mo_hop;

    public GameObject hopqua_prefab;
    public GameObject bg;
    public Text txt_time;
    public Text txt_chuc_mung;

    private int numberOpent = 0;
    public Image vong_tron_xoay;
    private long time;


    void Start()
    {
        InitHopQua(24);
        bg.SetActive(true);
        iTween.ScaleFrom(bg, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 1f));
        iTween.ScaleFrom(gameObject, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 2));
        iTween.MoveFrom(gameObject, iTween.Hash("x", 150, "y", 150, "time", 1, "islocal",true));
        iTween.RotateBy(vong_tron_xoay.gameObject, iTween.Hash("z", 360, "speed", 20, "looptype", iTween.LoopType.loop));
        ShowData();
    }

    /// <summary>
    /// Both i and time go down each pass, so the shown seconds fall at twice the rate and the loop
    /// stops about halfway.
    /// </summary>
    public IEnumerator ShowTime(int time)
    {
        for (int i = time; i >= 0; i--)
        {
            txt_chuc_mung.text = "Bạn còn " + GamePlayNuoiGaView.instance.countCoffer + " hộp quà!";
            txt_time.text = time.ToString();
            yield return new WaitForSeconds(1);
            time--;
        }
        // Waits 5 more seconds, then sends any pending leave request before closing.
        if (time <= 0)
        {
            yield return new WaitForSeconds(5);
            if (GameManager.Instance.isRegisOut)
            {
                GameManager.Instance.isRegisOut = false;
                MVC.entrance.gate.Gate.instance.sendNotification(122);
            }
            MVC.entrance.gate.Gate.instance.sendNotification(265);
            UIManager.Instance.closeWindow("ui_dap_hop", true);
        }
    }
    public void ShowData()
    {
        numberOpent = GamePlayNuoiGaView.instance.countCoffer;
        so_lan_mo_hop = numberOpent;
        time = GamePlayNuoiGaView.instance.timeCoffer;
        // timeCoffer is in milliseconds; 30000 starts a 30 second countdown.
        StartCoroutine(ShowTime((int)TimeSpan.FromMilliseconds(time).TotalSeconds));
    }

    public void InitHopQua(int number)
    {
        GamePlayNuoiGaView.instance.lstCoffer.Clear();
        for (int i = 0; i < number; i++)
        {
            GameObject obj = Instantiate(hopqua_prefab);
            HopQua hopqua = obj.GetComponent<HopQua>();
            hopqua.game = this;
            hopqua.so_luong = i + 1;
            hopqua.loai_qua = i % 2;
            hopqua.id = (byte)i;
            GamePlayNuoiGaView.instance.lstCoffer.Add(hopqua);
            obj.transform.SetParent(transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            // Five boxes a row, 160 apart across and 130 down; box 7 sits at (320, -130).
            obj.transform.localPosition = new Vector3((i % 5) * 160, (-(i / 5)) * 130,1);
        }
    }

    public void Close()
    {
        // A leave request made during the popup is sent only when the popup closes.
        if (GameManager.Instance.isRegisOut)
        {
            GameManager.Instance.isRegisOut = false;
            MVC.entrance.gate.Gate.instance.sendNotification(122);
        }
        UIManager.Instance.closeWindow("ui_dap_hop", true);
    }

    void Update()
    {

    }
}
