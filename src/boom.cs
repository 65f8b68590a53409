using UnityEngine;

/// <summary>
/// boom class is when atomatic bomb is in use
/// </summary>
public class boom : MonoBehaviour {

    /// <summary>
    /// The target to chose. 
    /// </summary>
    public GameObject target;
    /// <summary>
    /// The speed of boom.
    /// </summary>
    public float speed;
    /// <summary>
    /// Start this instance after application was start.
    /// </summary>
    void Start(){
        GameObject[] gos = GameObject.FindGameObjectsWithTag("ener");
        if (gos.Length > 0)
        {

            target = gos[Random.Range(0, gos.Length)];
        }
    }
    /// <summary>
    /// Update this instance. Move to target
    /// </summary>
    void Update () {
        if (transform.position.x > target.transform.position.x)
        {
            transform.position = new Vector3(transform.position.x - speed, transform.position.y, transform.position.z);
        }
        if (transform.position.x < target.transform.position.x)
        {
            transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
        }
        if (transform.position.y > target.transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - speed, transform.position.z);
        }
        if (transform.position.y < target.transform.position.y)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + speed, transform.position.z);
        }

    }
}
