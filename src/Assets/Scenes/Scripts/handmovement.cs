/*
 * Moves this object vertically with W and S between ymin and ymax, and turns hand with D and A.
 * The turns are counted in rot so they stay between rotmin and rotmax steps. A sound plays each
 * time F is pressed or released.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class handmovement : MonoBehaviour
{
    public float xspeed;
    public float yspeed;
    public GameObject hand;
    public float ymax;
    public float ymin;
    /// <summary>
    /// rot counts xspeed-sized turns, not degrees: D lowers it by one and A raises it by one.
    /// </summary>
    public int rot;
    public int rotmin;
    public int rotmax;
    public bool curkey;
    public bool oldkey;
    public AudioClip aud;
    private void FixedUpdate()
    {
        curkey = false;
        if (Input.GetKey(KeyCode.F) == true)
        {
            curkey = true;
        }
        if (Input.GetKey(KeyCode.W) == true && transform.position.y < ymax)
        {
            transform.Translate(new Vector3(0, yspeed, 0));

        }
        if (Input.GetKey(KeyCode.S) == true && transform.position.y > ymin)
        {
            transform.Translate(new Vector3(0, -yspeed, 0));

        }
        if (Input.GetKey(KeyCode.D) == true && rot > rotmin)
        {
            hand.transform.Rotate(new Vector3(0, 0, -xspeed));
            rot--;
        }
        if (Input.GetKey(KeyCode.A) == true && rot < rotmax)
        {
            hand.transform.Rotate(new Vector3(0, 0, xspeed));
            rot++;
        }
        // Comparing with the previous step's value catches both the press and the release of F,
        // playing aud once for each.
        if (curkey != oldkey)
        {
            GetComponent<AudioSource>().PlayOneShot(aud);
        }
        oldkey = curkey;
    }
}
