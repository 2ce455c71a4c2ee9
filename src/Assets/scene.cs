/*
 * Runs a four-speaker dialogue advanced with E. phrases2 gives the speaker (1–4) of each phrase,
 * which selects the matching text, ramka and head objects, and talk holds the line shown.
 * animramka4 closes the old frame, opens the new one and then sets canhead. FixedUpdate sees
 * canhead, plays the head and highlight animations once, and clears it. The dialogue ends when
 * phrase reaches len, which clears dialog4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scene : MonoBehaviour
{
    public GameObject text;
    public GameObject text2;
    public GameObject text3;
    public GameObject text4;
    public GameObject ramka;
    public GameObject ramka2;
    public GameObject ramka3;
    public GameObject ramka4;
    public GameObject head1;
    public GameObject head2;
    public GameObject head3;
    public GameObject head4;
    public bool canhead;
    public bool dialog4;
    /// <summary>
    /// Index into talk and phrases2. Each E press adds one before anything is shown, so a start
    /// value of -1 makes the first press open phrase 0 without closing any frame.
    /// </summary>
    public int phrase;
    public float time2;
    public AudioClip Aud;
    /// <summary>
    /// Number of lines in the dialogue; reaching it ends the dialogue instead of showing talk[len].
    /// </summary>
    public int len;
    public bool canramka;
    /// <summary>
    /// Speaker number (1–4) for each phrase. Any other value shows no frame, text or head animation
    /// for that phrase.
    /// </summary>
    public int[] phrases2 = new int[100];
    public string[] talk = new string[100];
    /// <summary>
    /// Closes the frame of the previous phrase's speaker, so it must run after phrase is
    /// incremented and needs phrase ≥ 1.
    /// </summary>
    private void closeramka()
    {
        if (phrases2[phrase - 1] == 1)
        {
            ramka.GetComponent<Animator>().Play("text2");
        }
        if (phrases2[phrase - 1] == 2)
        {
            ramka2.GetComponent<Animator>().Play("text2");
        }
        if (phrases2[phrase - 1] == 3)
        {
            ramka3.GetComponent<Animator>().Play("text2");
        }
        if (phrases2[phrase - 1] == 4)
        {
            ramka4.GetComponent<Animator>().Play("text2");
        }
    }
    void FixedUpdate()
    {
        if (dialog4)
        {
            // Set by animramka4 once the new frame has opened. Clearing it below makes these
            // animations trigger once per phrase rather than on every fixed step.
            if (canhead == true)
            {
                // The speaking character's frame plays textap1 and the other three play textap2;
                // speaker n uses ramka n.
                if (phrases2[phrase] == 1)
                {
                    head1.GetComponent<Animator>().Play("drumerbashka");
                    head2.GetComponent<Animator>().Play("basistlol");
                    head3.GetComponent<Animator>().Play("vokalsheklol");
                    ramka.GetComponent<Animator>().Play("textap1");
                    ramka2.GetComponent<Animator>().Play("textap2");
                    ramka3.GetComponent<Animator>().Play("textap2");
                    ramka4.GetComponent<Animator>().Play("textap2");
                }
                if (phrases2[phrase] == 2)
                {
                    head2.GetComponent<Animator>().Play("basistlol");
                    head3.GetComponent<Animator>().Play("vokalsheklol");
                    head1.GetComponent<Animator>().Play("idle");
                    ramka.GetComponent<Animator>().Play("textap2");
                    ramka2.GetComponent<Animator>().Play("textap1");
                    ramka3.GetComponent<Animator>().Play("textap2");
                    ramka4.GetComponent<Animator>().Play("textap2");
                }
                if (phrases2[phrase] == 3)
                {
                    head2.GetComponent<Animator>().Play("basistbashka_begin");
                    head1.GetComponent<Animator>().Play("idle");
                    head3.GetComponent<Animator>().Play("vokalsheklol");
                    ramka.GetComponent<Animator>().Play("textap2");
                    ramka2.GetComponent<Animator>().Play("textap2");
                    ramka3.GetComponent<Animator>().Play("textap1");
                    ramka4.GetComponent<Animator>().Play("textap2");
                }
                if (phrases2[phrase] == 4)
                {
                    head3.GetComponent<Animator>().Play("vokalshekbashka");
                    head2.GetComponent<Animator>().Play("basistlol");
                    head1.GetComponent<Animator>().Play("idle");
                    ramka.GetComponent<Animator>().Play("textap2");
                    ramka2.GetComponent<Animator>().Play("textap2");
                    ramka3.GetComponent<Animator>().Play("textap2");
                    ramka4.GetComponent<Animator>().Play("textap1");
                }
                canhead = false;
            }
            // Holding E advances at most once per 0.5 s. The coroutine takes 0.125 + 0.25 = 0.375
            // s, so it ends before the next advance can start.
            if (Input.GetKey("e") && Time.time > time2)
            {
                time2 = Time.time + 0.5f;
                StartCoroutine(animramka4());
            }
        }
    }
    IEnumerator animramka4()
    {
        GetComponent<AudioSource>().PlayOneShot(Aud);
        // Clears all four texts so the old line disappears while its frame closes.
        text.GetComponent<Text>().text = "";
        text2.GetComponent<Text>().text = "";
        text3.GetComponent<Text>().text = "";
        text4.GetComponent<Text>().text = "";
        phrase = phrase + 1;
        // phrase is 0 here only if it was -1 before this press, in which case there is no previous
        // frame to close.
        if (phrase != 0)
        {
            canhead = false;
            closeramka();
            yield return new WaitForSeconds(0.125f);
        }
        if (phrase != len)
        {
            // Speaker values are exclusive, so at most one of these branches runs even though they
            // form two if/else pairs.
            if (phrases2[phrase] == 1)
            {
                ramka.GetComponent<Animator>().Play("text1");
                text.GetComponent<Text>().text = talk[phrase];
                yield return new WaitForSeconds(0.25f);
                // canhead is raised only after the 0.25 s opening delay, so the highlight follows
                // the frame opening.
                canhead = true;
            }
            else if (phrases2[phrase] == 2)
            {
                ramka2.GetComponent<Animator>().Play("text1");
                text2.GetComponent<Text>().text = talk[phrase];
                yield return new WaitForSeconds(0.25f);
                canhead = true;
            }
            if (phrases2[phrase] == 3)
            {
                ramka3.GetComponent<Animator>().Play("text1");
                text3.GetComponent<Text>().text = talk[phrase];
                yield return new WaitForSeconds(0.25f);
                canhead = true;
            }
            else if (phrases2[phrase] == 4)
            {
                ramka4.GetComponent<Animator>().Play("text1");
                text4.GetComponent<Text>().text = talk[phrase];
                yield return new WaitForSeconds(0.25f);
                canhead = true;
            }
        }
        else
        {
            // Reaching len ends the dialogue: texts are cleared, dialog4 stops further input, and
            // the heads go back to their resting animations.
            canhead = false;
            text.GetComponent<Text>().text = "";
            text2.GetComponent<Text>().text = "";
            text3.GetComponent<Text>().text = "";
            text4.GetComponent<Text>().text = "";
            dialog4 = false;
            head3.GetComponent<Animator>().Play("vokalsheklol");
            head2.GetComponent<Animator>().Play("idle");
            head1.GetComponent<Animator>().Play("idle");
        }
    }
}
