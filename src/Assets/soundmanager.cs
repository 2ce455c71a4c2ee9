/*
 * Plays alternating footstep clips while "a" or "d" is held and playercontrol reports moving with
 * CA false, spacing ticks at least timeint seconds apart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class soundmanager : MonoBehaviour
{
    public AudioClip walkingsound1;
    public AudioClip walkingsound2;
    public AudioSource AudioSrc;
    private float time1;
    public float timeint;
    /// <summary>
    /// From -1 the ticks run -1, 0, 1, 2, 3, where C# keeps -1 % 4 negative, so they are silent,
    /// silent, clip one, silent, clip two, and that repeats.
    /// </summary>
    private int step = -1;
    void Start()
    {
        AudioSrc = GetComponent<AudioSource>();
    }
    void FixedUpdate()
    {
        if (Input.GetKey("a") && GetComponent<playercontrol>().moving == true && GetComponent<playercontrol>().CA == false && Time.time > time1
            || Input.GetKey("d") && GetComponent<playercontrol>().moving == true && GetComponent<playercontrol>().CA == false && Time.time > time1)
        {
            if (step % 4 == 1)
            {
                AudioSrc.PlayOneShot(walkingsound1);
            }
            else if (step % 4 == 3)
            {
                AudioSrc.PlayOneShot(walkingsound2);
            }
            time1 = Time.time + timeint;
            step += 1;
        }
    }
}
