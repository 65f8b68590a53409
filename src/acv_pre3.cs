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
        int num = 0;
        for (int i = 0; i < mt.mis.Length; i++)
        {
            if (!mt.mis[i].ended && num < 3)
            {
                if (num == 0)
                {
                    mt.acv1 = i;
                }
                if (num == 1)
                {
                    mt.acv2 = i;
                }
                if (num == 2)
                {
                    mt.acv3 = i;
                }
                num++;
            }
        }
        for (int j = 0; j < num; j++)
        {
            GameObject gameObject = (Instantiate(acv, new Vector3(0f, 2.8f - (float)j * 1.2f), default(Quaternion)) as GameObject);
            if (j == 0)
            {
                gameObject.GetComponent<acv_back>().id = mt.acv1;
            }
            if (j == 1)
            {
                gameObject.GetComponent<acv_back>().id = mt.acv2;
            }
            if (j == 2)
            {
                gameObject.GetComponent<acv_back>().id = mt.acv3;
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
