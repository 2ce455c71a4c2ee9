/*
 * Shifts this camera vertically and changes its orthographic size while the player stands inside
 * one of two horizontal bands and A or D is held. In the Upreg band D raises and widens the view
 * and A lowers and narrows it. The Downreg band does the opposite. Nothing changes while the
 * player's dialog3 flag is set. Each change is a fixed step per rendered frame, so how fast it
 * happens depends on the frame rate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Ymovement : MonoBehaviour
{
    public float yspeed;
    public float sizespeed;
    public float Upreg1;
    public float Upreg2;
    public float Downreg1;
    public float Downreg2;
    public float maxsize;
    public float maxy;
    public float minsize;
    public float miny;
    public float size;

    public GameObject Player;
    void Update()
    {
        // size is read once, before any change this frame, so the min and max checks below compare
        // against the size at the start of the frame.
        size = GetComponent<Camera>().orthographicSize;
        if (Player.GetComponent<playercontrol>().dialog3 == false)
        {
            if (Player.transform.position.x > Upreg1 && Player.transform.position.x < Upreg2)
            {
                if (Input.GetKey(KeyCode.D))
                {
                    // The bound is checked before moving, so y can end up to one yspeed past maxy.
                    // The same holds for miny, and for maxsize and minsize with sizespeed.
                    if (transform.position.y <= maxy)
                    {
                        transform.Translate(new Vector3(0, yspeed, 0));
                    }
                    if (size < maxsize)
                    {
                        GetComponent<Camera>().orthographicSize += sizespeed;
                    }
                }
                if (Input.GetKey(KeyCode.A))
                {
                    if (transform.position.y >= miny)
                    {
                        transform.Translate(new Vector3(0, -yspeed, 0));
                    }
                    if (size > minsize)
                    {
                        GetComponent<Camera>().orthographicSize -= sizespeed;
                    }
                }
            }
            // Mirror of the band above: here A raises and widens and D lowers and narrows. The
            // strict comparisons stop one step earlier than the band above when y lands exactly on
            // a bound.
            if (Player.transform.position.x > Downreg1 && Player.transform.position.x < Downreg2)
            {
                if (Input.GetKey(KeyCode.A))
                {
                    if (transform.position.y < maxy)
                    {
                        transform.Translate(new Vector3(0, yspeed, 0));
                    }
                    if (size < maxsize)
                    {
                        GetComponent<Camera>().orthographicSize += sizespeed;
                    }
                }
                if (Input.GetKey(KeyCode.D))
                {
                    if (transform.position.y > miny)
                    {
                        transform.Translate(new Vector3(0, -yspeed, 0));
                    }
                    if (size > minsize)
                    {
                        GetComponent<Camera>().orthographicSize -= sizespeed;
                    }
                }
            }
        }
    }
}
