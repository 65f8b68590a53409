using UnityEngine;

/// <summary>
/// acv_pre3 class shows 3 Mission before the round.
/// </summary>
public class acv_pre3 : MonoBehaviour
{
    /// <summary>
    /// The acv-object.
    /// </summary>
    public GameObject acv;

    /// <summary>
    /// Start this this instance after application was start.
    /// </summary>
    void Start()
    {
        mt.acv1 = -1;
        mt.acv2 = -1;
        mt.acv3 = -1;
        int count = 0;
        for (int i = 0; i < mt.mis.Length; i++)
        {
            if (!mt.mis[i].ended && count < 3)
            {
                if (count == 0)
                {
                    mt.acv1 = i;
                }
                if (count == 1)
                {
                    mt.acv2 = i;
                }
                if (count == 2)
                {
                    mt.acv3 = i;
                }
                count++;
            }
        }
        for (int j = 0; j < count; j++)
        {
            GameObject panel = Instantiate(acv, new Vector3(0f, 2.8f - j * 1.2f), new Quaternion()) as GameObject;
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
    }

    /// <summary>
    /// Update this this instance.
    /// </summary>
    void Update()
    {

    }
}
