/*
 * When an object tagged Player enters this trigger, plays the close animation on Loading, waits
 * half a second so it can show, then loads the scene named by SceneName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneSwitch : MonoBehaviour
{
    public GameObject Loading;
    public string SceneName;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            StartCoroutine(NextScene());
        }
    }
    IEnumerator NextScene()
    {
        Loading.GetComponent<Animator>().Play("close");
        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene(SceneName);
    }
}
