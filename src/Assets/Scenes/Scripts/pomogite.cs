/*
 * While the player's dialog flag is set, this object copies the x and y of the player's current
 * ramkatwo frame each physics step. Otherwise it returns to the x of devtrans, which Start places
 * at this object's starting position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class pomogite : MonoBehaviour
{
    public GameObject Player;
    public GameObject devtrans;
    void Start()
    {
        devtrans.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
    void FixedUpdate()
    {
        if (Player.GetComponent<playercontrol>().dialog)
        {
            transform.position = new Vector3(Player.GetComponent<playercontrol>().ramkatwo.transform.position.x, Player.GetComponent<playercontrol>().ramkatwo.transform.position.y, transform.position.z);
        }
        else
        {
            // Only x is restored; y stays wherever following ramkatwo last left it.
            transform.position = new Vector3(devtrans.transform.position.x, transform.position.y, transform.position.z);
        }
    }
}
