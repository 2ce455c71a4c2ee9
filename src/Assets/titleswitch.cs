/*
 * Loads SceneName after sec seconds, or at once while E is held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class titleswitch : MonoBehaviour
{
    public float sec;
    public string SceneName;
    void Start()
    {
        StartCoroutine(NextScene());
    }
    void FixedUpdate()
    {
        // Holding E skips the timed wait.
        if (Input.GetKey("e"))
        {
            SceneManager.LoadScene(SceneName);
        }
    }
    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(sec);
        SceneManager.LoadScene(SceneName);
    }
}
