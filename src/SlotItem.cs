/*
 * Shows jackpot values on a slot tile: LoadJar requests the game's jar data and writes one
 * formatted amount per bet level into txtJar.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SlotItem : MonoBehaviour {
    public Text[] txtJar;

    /// <summary>
    /// Bet levels used as keys into the reply's data; level i is written to txtJar[i].
    /// </summary>
    string[] moneyPiBetList = new string[] { "100", "1000", "10000" };
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void LoadJar(int gameId)
    {
        IDictionary data = new Hashtable();
        data.Add("game_id", gameId);
        ServerWeb.HttpSimpleAuthentication(ServerWeb.URL_GET_GAME_JAR, null, delegate(bool isDone, WWW response, IDictionary json)
        {
            if (isDone)
            {
                // Only status "1" is handled; each level must then map to a table with a
                // "currencies" table holding "IP".
                if (json[ServerWeb.STATUS].ToString() == "1")
				{
					IDictionary datas = json[ServerWeb.DATA] as Hashtable;
					for (int i = 0; i < moneyPiBetList.Length; i++)
					{

						IDictionary slotJars = datas[moneyPiBetList[i]] as Hashtable;
						IDictionary currencyRate = slotJars["currencies"] as Hashtable;
                        // With fewer labels than levels, the extra levels are skipped.
                        if (txtJar != null && txtJar.Length > i)
                        {
							// The reply can come after the tile is gone, so labels reported as
							// destroyed are left alone.
							if (txtJar[i].IsDestroyed() == false)
							{
								txtJar[i].text = Utility.Convert.Chip(currencyRate["IP"]);
							}

                        }
					}

                }
            }
        }, data);
    }
}
