/*
 * Plays this object's close animation and destroys it. This happens sec seconds after it starts,
 * or one second after E is held (when isE) or F is held (otherwise).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class butnlol : MonoBehaviour
{
    public float sec;
    public bool isE;
    private void Start()
    {
        StartCoroutine(close2());
    }
    private void FixedUpdate()
    {
        // Every physics step the key stays held starts another close1 coroutine. All of them play
        // close on, and destroy, the same object.
        if (isE == true && Input.GetKey(KeyCode.E))
        {
            StartCoroutine(close1());
        }
        if (isE == false && Input.GetKey(KeyCode.F))
        {
                StartCoroutine(close1());
        }
    }

    IEnumerator close1()
    {
        yield return new WaitForSeconds(1f);
        GetComponent<Animator>().Play("close");
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
    IEnumerator close2()
    {
        yield return new WaitForSeconds(sec);
        GetComponent<Animator>().Play("close");
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
