/*
 * Keeps gameO alive across scene loads. Once the scene named by main becomes active, it lowers
 * this AudioSource's volume by sped each physics step for n steps, then destroys its own object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class audiosource : MonoBehaviour
{
    public Object gameO;
    public string main;
    private int i;
    public int n;
    public float sped;
    public bool f;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameO);
    }

    void FixedUpdate()
    {
        if (SceneManager.GetActiveScene().name == main)
        {
            // f latches, so the fade keeps going even after the main scene is left. With n of 0
            // the object is destroyed on the first step without fading.
            f = true;
        }
        if (f == true)
        {
            if (i != n)
            {
                i++;
                GetComponent<AudioSource>().volume -= sped;
            }
            if (i == n)
            {
                Destroy(gameObject);
            }
        }
    }
}
