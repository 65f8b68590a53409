/*
 * Builds the table of 20 missions in mt.mis, each with a title, a description, one nonzero target
 * and an icon type. It restores which missions were already finished from PlayerPrefs, sets up
 * AdMob and, on the first frame, loads the "main" scene. Start runs before that first Update, so
 * the table exists before the scene changes.
 */
using UnityEngine;

/// <summary>
/// acv_init class initializes the missions.
/// </summary>
public class acv_init : MonoBehaviour
{
    /// <summary>
    /// Start this this instance after application was start.
    /// </summary>
	void Start () {
        // A new struct array starts with every field zeroed, so each mission's unset targets stay
        // 0, which the end-of-round check treats as already met, and ended starts false.
        mt.mis = new mt.missions[20];
        // Order matters: the pre-round picker takes the first three unfinished entries in index
        // order.
        mt.mis[0].text = "1000 points";
        
        mt.mis[0].descr = "Collect 1000 points";
        mt.mis[0].score = 1000;
        // type indexes the icon sprites on a mission panel; here 0 goes with score targets, 1 with
        // xBlock, 2 with x4, 3 with x5 and 4 with xKristal.
        mt.mis[0].type = 0;
        // The mission panel sets acv_<index> to 1 when it shows an ended mission, so finished
        // missions stay finished across sessions; a missing key reads as 0.
        if (PlayerPrefs.GetInt("acv_0") == 1) { mt.mis[0].ended = true; }
        mt.mis[1].text = "10 blocks x4";
        mt.mis[1].descr = "Collect 10 block with 4 cubes";
        mt.mis[1].x4 = 10;
        mt.mis[1].type = 2;
        if (PlayerPrefs.GetInt("acv_1") == 1) { mt.mis[1].ended = true; }
        mt.mis[2].text = "3000 points";
        mt.mis[2].descr = "Collect 3000 points";
        mt.mis[2].score = 3000;
        mt.mis[2].type = 0;
        if (PlayerPrefs.GetInt("acv_2") == 1) { mt.mis[2].ended = true; }
        mt.mis[3].text = "3 blocks x5";
        mt.mis[3].descr = "Collect 3 blocks with 5 cubes";
        mt.mis[3].x5 = 3;
        mt.mis[3].type = 3;
        if (PlayerPrefs.GetInt("acv_3") == 1) { mt.mis[3].ended = true; }
        mt.mis[4].text = "3 \u00A0Jewels";
        mt.mis[4].descr = "Use 3 Jewel bonuses";
        mt.mis[4].xKristal = 3;
        mt.mis[4].type = 4;
        if (PlayerPrefs.GetInt("acv_4") == 1) { mt.mis[4].ended = true; }
        mt.mis[5].text = "5000 points";
        mt.mis[5].descr = "Collect 5000 points";
        mt.mis[5].score = 5000;
        mt.mis[5].type = 0;
        if (PlayerPrefs.GetInt("acv_5") == 1) { mt.mis[5].ended = true; }
        mt.mis[6].text = "500 cubes";
        mt.mis[6].descr = "Collect 500 cubes";
        mt.mis[6].xBlock = 500;
        mt.mis[6].type = 1;
        if (PlayerPrefs.GetInt("acv_6") == 1) { mt.mis[6].ended = true; }
        mt.mis[7].text = "20 blocks x4";
        mt.mis[7].descr = "Collect 20 block with 4 cubes";
        mt.mis[7].x4 = 20;
        mt.mis[7].type = 2;
        if (PlayerPrefs.GetInt("acv_7") == 1) { mt.mis[7].ended = true; }
        mt.mis[8].text = "5 \u00A0Jewels";
        mt.mis[8].descr = "Use 5 Jewel bonuses";
        mt.mis[8].xKristal = 5;
        mt.mis[8].type = 4;
        if (PlayerPrefs.GetInt("acv_8") == 1) { mt.mis[8].ended = true; }
        mt.mis[9].text = "1000 cubes";
        mt.mis[9].descr = "Collect 1000 cubes";
        mt.mis[9].xBlock = 1000;
        mt.mis[9].type = 1;
        if (PlayerPrefs.GetInt("acv_9") == 1) { mt.mis[9].ended = true; }
        mt.mis[10].text = "15000 points";
        mt.mis[10].descr = "Collect 15000 points";
        mt.mis[10].score = 15000;
        mt.mis[10].type = 0;
        if (PlayerPrefs.GetInt("acv_10") == 1) { mt.mis[10].ended = true; }
        mt.mis[11].text = "5 blocks x5";
        mt.mis[11].descr = "Collect 5 blocks with 5 cubes";
        mt.mis[11].x5 = 5;
        mt.mis[11].type = 3;
        if (PlayerPrefs.GetInt("acv_11") == 1) { mt.mis[11].ended = true; }
        // Uses the same xKristal counter and type 4 as the Jewel missions.
        mt.mis[12].text = "10 \u00A0kristals";
        mt.mis[12].descr = "Collect 10 kristals";
        mt.mis[12].xKristal = 10;
        mt.mis[12].type = 4;
        if (PlayerPrefs.GetInt("acv_12") == 1) { mt.mis[12].ended = true; }
        mt.mis[13].text = "30 blocks x4";
        mt.mis[13].descr = "Collect 30 block with 4 cubes";
        mt.mis[13].x4 = 30;
        mt.mis[13].type = 2;
        if (PlayerPrefs.GetInt("acv_13") == 1) { mt.mis[13].ended = true; }
        mt.mis[14].text = "20000 score";
        mt.mis[14].descr = "Collect 20000 score";
        mt.mis[14].score = 20000;
        mt.mis[14].type = 0;
        if (PlayerPrefs.GetInt("acv_14") == 1) { mt.mis[14].ended = true; }
        mt.mis[15].text = "15 blocks x5";
        mt.mis[15].descr = "Collect 15 block with 5 cubes";
        mt.mis[15].x5 = 15;
        mt.mis[15].type = 3;
        if (PlayerPrefs.GetInt("acv_15") == 1) { mt.mis[15].ended = true; }
        mt.mis[16].text = "15 \u00A0Jewels";
        mt.mis[16].descr = "Use 15 Jewel bonuses";
        mt.mis[16].xKristal = 15;
        mt.mis[16].type = 4;
        if (PlayerPrefs.GetInt("acv_16") == 1) { mt.mis[16].ended = true; }
        mt.mis[17].text = "30000 points";
        mt.mis[17].descr = "Collect 30000 points";
        mt.mis[17].score = 30000;
        mt.mis[17].type = 0;
        if (PlayerPrefs.GetInt("acv_17") == 1) { mt.mis[17].ended = true; }
        mt.mis[18].text = "50 blocks x4";
        mt.mis[18].descr = "Collect 50 block with 4 cubes";
        mt.mis[18].x4 = 50;
        mt.mis[18].type = 2;
        if (PlayerPrefs.GetInt("acv_18") == 1) { mt.mis[18].ended = true; }
        mt.mis[19].text = "100000 points";
        mt.mis[19].descr = "Collect 100000 points";
        mt.mis[19].score = 100000;
        mt.mis[19].type = 0;
        if (PlayerPrefs.GetInt("acv_19") == 1) { mt.mis[19].ended = true; }
        // The AdMob controller is initialised once here, before the scene switch, with the same
        // unit id passed to Init and to the interstitial setup.
        AndroidAdMobController.instance.Init("YOUR_ADMOB_UNIT_ID");
        AndroidAdMobController.instance.SetInterstisialsUnitID("YOUR_ADMOB_UNIT_ID");



    }
    /// <summary>
    /// Update this this instance. Next Scene "main"
    /// </summary>
    void Update()
    {
        // The load runs on the first frame, so this scene only prepares shared data before handing
        // over to "main".
        Application.LoadLevel("main");
    }
}
