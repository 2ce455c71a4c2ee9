/*
 * When a Player-tagged collider enters this trigger, starts the Poezd animator's edet state,
 * optionally plays a sound, then after twenty seconds destroys Dialog and this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Switch : MonoBehaviour
{
    public GameObject Dialog;
    public GameObject Poezd;
    public AudioClip sound;
    public bool playsound;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Every entry starts a new coroutine; destroying this object ends any still waiting.
            StartCoroutine(animashka());
        }
    }
    IEnumerator animashka()
    {
        Poezd.GetComponent<Animator>().Play("edet");
        if (playsound)
        {
            GetComponent<AudioSource>().PlayOneShot(sound);
        }
        yield return new WaitForSeconds(20f);
        Destroy(Dialog);
        Destroy(gameObject);
    }
}
