/*
 * Each physics step reads the player's phrase index from its scene or playercontrol component,
 * chosen by sootrue, and once that talk line equals text, plays a closing animation and loads
 * SceneName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneSwitch2 : MonoBehaviour
{
    public GameObject Loading;
    public string SceneName;
    public GameObject player;
    public string text;
    public int playerphrase;
    public string playertext;
    public bool sootrue;
    /// <summary>
    /// Set when the transition starts and never reset, so FixedUpdate launches NextScene only once.
    /// </summary>
    private bool loading;
    private void FixedUpdate()
    {
        if (sootrue)
        {
            playerphrase = player.GetComponent<scene>().phrase;
        }
        else
        {
            playerphrase = player.GetComponent<playercontrol>().phrase;
        }
        // An index of -1 skips the lookup, so playertext keeps its previous value.
        if (playerphrase != -1 && sootrue)
        {
            playertext = player.GetComponent<scene>().talk[playerphrase];
        }
        else if (playerphrase != -1 && !sootrue)
        {
            playertext = player.GetComponent<playercontrol>().talk[playerphrase];
        }
        if (playertext == text && !loading)
        {
            loading = true;
            StartCoroutine(NextScene());
        }
    }
    IEnumerator NextScene()
    {
        // Waits one second, then waits half a second after starting the close animation so it
        // shows before the scene loads.
        yield return new WaitForSeconds(1f);
        Loading.GetComponent<Animator>().Play("close");
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(SceneName);
    }
}
