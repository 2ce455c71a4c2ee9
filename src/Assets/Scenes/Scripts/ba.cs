/*
 * Each physics step sets x to cum's x times (2 − speed); for example, speed 0.5 with cum at 10
 * gives 15.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ba : MonoBehaviour
{
    public GameObject cum;
    public float speed;
    public void FixedUpdate()
    {
        transform.position = new Vector3((cum.transform.position.x * 2f) - (cum.transform.position.x * speed), transform.position.y, transform.position.z);
    }
}
