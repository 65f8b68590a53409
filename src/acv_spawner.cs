using UnityEngine;

/// <summary>
/// acv_spawner class shows all missions.
/// </summary>
public class acv_spawner : MonoBehaviour
{
    /// <summary>
    /// The acv-object.
    /// </summary>
    public GameObject acv;
    /// <summary>
    /// The control of creation.
    /// </summary>
    bool create;
    /// <summary>
    /// The old position of mouse.
    /// </summary>
    Vector3 old_mouse;
    /// <summary>
    /// Start this instance after application was start.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Update this this instance.
    /// </summary>
    void Update()
    {
        if (!create)
        {
            create = true;
            for (int i = 0; i < mt.mis.Length; i++)
            {
                GameObject panel = Instantiate(acv, new Vector3(0f, 2.8f - i * 1.2f), new Quaternion()) as GameObject;
                panel.GetComponent<acv_back>().id = i;
                panel.GetComponent<acv_back>().t = i * .4f;
            }
        }
        if (create)
        {
            float bottom = -mt.mis.Length * 1.2f + 5f;
            if (Input.GetMouseButton(0))
            {
                if (old_mouse == Vector3.zero)
                {
                    old_mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                }
                Vector3 vector = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                transform.position = new Vector3(0f, transform.position.y + (old_mouse.y - vector.y), transform.position.z);
                if (transform.position.y > 0f)
                {
                    transform.position = new Vector3(0f, 0f, transform.position.z);
                }
                if (transform.position.y < bottom)
                {
                    transform.position = new Vector3(0f, bottom, transform.position.z);
                }
            }
            if (!Input.GetMouseButton(0))
            {
                old_mouse = Vector3.zero;
            }
        }
    }
}
