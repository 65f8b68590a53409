using UnityEngine;

/// <summary>
/// acv_finish class shows panel with MISSIONS and SCORE after round. 
/// </summary>
public class acv_finish : MonoBehaviour
{
    /// <summary>
    /// The acv-object.
    /// </summary>
    public GameObject acv;
    /// <summary>
    /// The text Score.
    /// </summary>
    public TextMesh tscore;
    /// <summary>
    /// The best score.
    /// </summary>
    public GameObject bestscore;
    /// <summary>
    /// If it's best score
    /// </summary>
    bool best;
    /// <summary>
    /// The sc.
    /// </summary>
    float sc;
	// Use this for initialization
    /// <summary>
    /// Start this this instance after application was start.
    /// </summary>
	void Start () {
        mt.gameover = false;
        int num = 0;
        if (mt.acv1 > -1)
        {
            num++;
        }
        if (mt.acv2 > -1)
        {
            num++;
        }
        if (mt.acv3 > -1)
        {
            num++;
        }
        for (int i = 0; i < num; i++)
        {
            if (i == 0)
            {
                int num0=0;
                if ((mt.mis[mt.acv1].score <= mt.score) || mt.mis[mt.acv1].score==0){
                    num0++;
                }
                if ((mt.mis[mt.acv1].mana <= mt.xmana) || mt.mis[mt.acv1].mana==0){
                    num0++;
                }
                if ((mt.mis[mt.acv1].x4 <= mt.x4) || mt.mis[mt.acv1].x4==0){
                    num0++;
                }
                if ((mt.mis[mt.acv1].x5 <= mt.x5) || mt.mis[mt.acv1].x5==0){
                    num0++;
                }
                if ((mt.mis[mt.acv1].xBlock <= mt.xBlock) || mt.mis[mt.acv1].xBlock==0){
                    num0++;
                }
                if ((mt.mis[mt.acv1].xKristal <= mt.xKristal) || mt.mis[mt.acv1].xKristal==0){
                    num0++;
                }
                if (num0 == 6)
                {
                    mt.mis[mt.acv1].ended = true;
                }
            }
            if (i == 1)
            {
                int num1=0;
                if ((mt.mis[mt.acv2].score <= mt.score) || mt.mis[mt.acv2].score==0){
                    num1++;
                }
                if ((mt.mis[mt.acv2].mana <= mt.xmana) || mt.mis[mt.acv2].mana==0){
                    num1++;
                }
                if ((mt.mis[mt.acv2].x4 <= mt.x4) || mt.mis[mt.acv2].x4==0){
                    num1++;
                }
                if ((mt.mis[mt.acv2].x5 <= mt.x5) || mt.mis[mt.acv2].x5==0){
                    num1++;
                }
                if ((mt.mis[mt.acv2].xBlock <= mt.xBlock) || mt.mis[mt.acv2].xBlock==0){
                    num1++;
                }
                if ((mt.mis[mt.acv2].xKristal <= mt.xKristal) || mt.mis[mt.acv2].xKristal==0){
                    num1++;
                }
                if (num1 == 6)
                {
                    mt.mis[mt.acv2].ended = true;
                }
            }
            if (i == 2)
            {
                int num2=0;
                if ((mt.mis[mt.acv3].score <= mt.score) || mt.mis[mt.acv3].score==0){
                    num2++;
                }
                if ((mt.mis[mt.acv3].mana <= mt.xmana) || mt.mis[mt.acv3].mana==0){
                    num2++;
                }
                if ((mt.mis[mt.acv3].x4 <= mt.x4) || mt.mis[mt.acv3].x4==0){
                    num2++;
                }
                if ((mt.mis[mt.acv3].x5 <= mt.x5) || mt.mis[mt.acv3].x5==0){
                    num2++;
                }
                if ((mt.mis[mt.acv3].xBlock <= mt.xBlock) || mt.mis[mt.acv3].xBlock==0){
                    num2++;
                }
                if ((mt.mis[mt.acv3].xKristal <= mt.xKristal) || mt.mis[mt.acv3].xKristal==0){
                    num2++;
                }
                if (num2 == 6)
                {
                    mt.mis[mt.acv3].ended = true;
                }
            }
        }
        for (int j = 0; j < num; j++)
        {
            GameObject gameObject1 = (Instantiate(acv, new Vector3(0f, 2.8f - (float)j * 1.2f), default(Quaternion)) as GameObject);
            gameObject1.GetComponent<acv_back>().t = j + 1;
            if (j == 0)
            {
                gameObject1.GetComponent<acv_back>().id = mt.acv1;
            }
            if (j == 1)
            {
                gameObject1.GetComponent<acv_back>().id = mt.acv2;
            }
            if (j == 2)
            {
                gameObject1.GetComponent<acv_back>().id = mt.acv3;
            }
        }
        tscore.text = "Score:" + mt.score;
        if (PlayerPrefs.GetInt("bestscore") < mt.score)
        {
            PlayerPrefs.SetInt("bestscore", mt.score);
            best = true;
        }
    }

    /// <summary>
    /// Update this this instance.
    /// </summary>
    void Update()
    {

        sc += mt.score/100f;
        tscore.text = "Score:" + ((int)(sc + 1f));
        if (sc >= mt.score)
        {
            tscore.text = "Score:" + mt.score;
            if (best)
            {
                Instantiate(bestscore, default(Vector3), default(Quaternion));
                best = false;
                if (mt.auth) { GooglePlayManager.instance.submitScoreById("YOUR_LEADERBOARD_ID", mt.score); }
                if (mt.auth) { GooglePlayManager.instance.showLeaderBoardById("YOUR_LEADERBOARD_ID"); }
            }
        }
    }
}
