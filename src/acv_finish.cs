/*
 * Runs once a round ends. Start marks each of up to three active missions as ended if the round's
 * totals meet all its targets, spawns one mission panel per active slot and saves a new best
 * score. Update then counts the displayed score up to mt.score. On reaching it after a new best,
 * it shows the best-score object and, when signed in, posts the score to a Google Play
 * leaderboard.
 */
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
    /// The score shown, counting up to mt.score.
    /// </summary>
    float shown;
	// Use this for initialization
    /// <summary>
    /// Start this this instance after application was start.
    /// </summary>
	void Start () {
        mt.gameover = false;
        // count only says how many of acv1–acv3 are set, and the loops below treat the first count
        // slots as the set ones, so slots must be filled in order starting with acv1.
        int count = 0;
        if (mt.acv1 > -1)
        {
            count++;
        }
        if (mt.acv2 > -1)
        {
            count++;
        }
        if (mt.acv3 > -1)
        {
            count++;
        }
        for (int i = 0; i < count; i++)
        {
            if (i == 0)
            {
                int met=0;
                // A target of 0 counts as met, so only the targets a mission actually sets matter,
                // and all six checks must pass. Example: a mission with score 3000 and every other
                // target 0 ends once mt.score is 3000 or more.
                if ((mt.mis[mt.acv1].score <= mt.score) || mt.mis[mt.acv1].score==0){
                    met++;
                }
                if ((mt.mis[mt.acv1].mana <= mt.xmana) || mt.mis[mt.acv1].mana==0){
                    met++;
                }
                if ((mt.mis[mt.acv1].x4 <= mt.x4) || mt.mis[mt.acv1].x4==0){
                    met++;
                }
                if ((mt.mis[mt.acv1].x5 <= mt.x5) || mt.mis[mt.acv1].x5==0){
                    met++;
                }
                if ((mt.mis[mt.acv1].xBlock <= mt.xBlock) || mt.mis[mt.acv1].xBlock==0){
                    met++;
                }
                if ((mt.mis[mt.acv1].xKristal <= mt.xKristal) || mt.mis[mt.acv1].xKristal==0){
                    met++;
                }
                if (met == 6)
                {
                    mt.mis[mt.acv1].ended = true;
                }
            }
            if (i == 1)
            {
                int met=0;
                if ((mt.mis[mt.acv2].score <= mt.score) || mt.mis[mt.acv2].score==0){
                    met++;
                }
                if ((mt.mis[mt.acv2].mana <= mt.xmana) || mt.mis[mt.acv2].mana==0){
                    met++;
                }
                if ((mt.mis[mt.acv2].x4 <= mt.x4) || mt.mis[mt.acv2].x4==0){
                    met++;
                }
                if ((mt.mis[mt.acv2].x5 <= mt.x5) || mt.mis[mt.acv2].x5==0){
                    met++;
                }
                if ((mt.mis[mt.acv2].xBlock <= mt.xBlock) || mt.mis[mt.acv2].xBlock==0){
                    met++;
                }
                if ((mt.mis[mt.acv2].xKristal <= mt.xKristal) || mt.mis[mt.acv2].xKristal==0){
                    met++;
                }
                if (met == 6)
                {
                    mt.mis[mt.acv2].ended = true;
                }
            }
            if (i == 2)
            {
                int met=0;
                if ((mt.mis[mt.acv3].score <= mt.score) || mt.mis[mt.acv3].score==0){
                    met++;
                }
                if ((mt.mis[mt.acv3].mana <= mt.xmana) || mt.mis[mt.acv3].mana==0){
                    met++;
                }
                if ((mt.mis[mt.acv3].x4 <= mt.x4) || mt.mis[mt.acv3].x4==0){
                    met++;
                }
                if ((mt.mis[mt.acv3].x5 <= mt.x5) || mt.mis[mt.acv3].x5==0){
                    met++;
                }
                if ((mt.mis[mt.acv3].xBlock <= mt.xBlock) || mt.mis[mt.acv3].xBlock==0){
                    met++;
                }
                if ((mt.mis[mt.acv3].xKristal <= mt.xKristal) || mt.mis[mt.acv3].xKristal==0){
                    met++;
                }
                if (met == 6)
                {
                    mt.mis[mt.acv3].ended = true;
                }
            }
        }
        for (int j = 0; j < count; j++)
        {
            // Panels stack downward 1.2 units apart from y = 2.8. id is assigned before the
            // panel's Start runs on its first frame, and t = 1, 2, 3 staggers when each panel
            // plays its ok animation.
            GameObject panel = Instantiate(acv, new Vector3(0f, 2.8f - j * 1.2f), new Quaternion()) as GameObject;
            panel.GetComponent<acv_back>().t = j + 1;
            if (j == 0)
            {
                panel.GetComponent<acv_back>().id = mt.acv1;
            }
            if (j == 1)
            {
                panel.GetComponent<acv_back>().id = mt.acv2;
            }
            if (j == 2)
            {
                panel.GetComponent<acv_back>().id = mt.acv3;
            }
        }
        tscore.text = "Score:" + mt.score;
        // GetInt returns 0 when no best score is stored, so any positive first score counts as a
        // new best.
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

        // Adds a hundredth of the final score each frame, so the count-up takes about 100 frames
        // whatever the score; for example, 2500 rises by 25 per frame. With a score of 0 the exact
        // text appears on the first frame.
        shown += mt.score/100f;
        tscore.text = "Score:" + (int)(shown + 1f);
        if (shown >= mt.score)
        {
            tscore.text = "Score:" + mt.score;
            // best is cleared after the first pass, so the best-score object and the leaderboard
            // calls happen only once.
            if (best)
            {
                Instantiate(bestscore, new Vector3(), new Quaternion());
                best = false;
                if (mt.auth) { GooglePlayManager.instance.submitScoreById("YOUR_LEADERBOARD_ID", mt.score); }
                if (mt.auth) { GooglePlayManager.instance.showLeaderBoardById("YOUR_LEADERBOARD_ID"); }
            }
        }
    }
}
