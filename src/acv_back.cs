using UnityEngine;

/// <summary>
/// acv_back class shows acv-object.
/// </summary>
public class acv_back : MonoBehaviour
{
    /// <summary>
    /// The identifier of mission.
    /// </summary>
    public int id;
    /// <summary>
    /// The icon of mission.
    /// </summary>
    public SpriteRenderer ico;
    /// <summary>
    /// The "ok" game-object.
    /// </summary>
    public GameObject ok;
    /// <summary>
    /// The header of mission.
    /// </summary>
    public TextMesh header;
    /// <summary>
    /// The description of mission.
    /// </summary>
    public TextMesh descr;
    /// <summary>
    /// The icons of mission.
    /// </summary>
    public Sprite[] icons;
    /// <summary>
    /// The "t" parametr.
    /// </summary>
    public float t;
    /// <summary>
    /// Sets "ok".
    /// </summary>
    void setok()
    {
        if (mt.mis[id].ended)
        {
            GetComponent<Animator>().SetTrigger("ok");
        }
    }
    /// <summary>
    /// Start this this instance after application was start.
    /// </summary>
    void Start()
    {
        header.text = mt.mis[id].text;
        descr.text = mt.mis[id].descr;
        ico.sprite = icons[mt.mis[id].type];
        Invoke("setok", t);
        if (mt.mis[id].ended)
        {
            PlayerPrefs.SetInt("acv_" + id, 1);

        }
    }
    /// <summary>
    /// Update this this instance.
    /// </summary>
    void Update()
    {

    }
}
