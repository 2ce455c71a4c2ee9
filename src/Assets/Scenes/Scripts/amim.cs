/*
 * Whenever a Player-tagged collider enters this object's 2D trigger, the Animator on a plays the
 * autro2 state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class amim : MonoBehaviour
{
    public GameObject a;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            a.GetComponent<Animator>().Play("autro2");
        }
    }
}
