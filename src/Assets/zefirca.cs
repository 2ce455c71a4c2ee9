/*
 * Cycles a sprite through six colours while the player stands in its trigger. A counter rises once
 * per fixed step, and each band of time steps selects the next colour, ending on Col6. Pressing F
 * plays the hand animation and sound, and sec seconds later resets the counter, returning the
 * sprite to Col1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class zefirca : MonoBehaviour
{
    public Color Col1;
    public Color Col2;
    public Color Col3;
    public Color Col4;
    public Color Col5;
    public Color Col6;
    public bool OnCol;
    /// <summary>
    /// Fixed steps counted while the player is inside; it keeps its value when the player leaves.
    /// </summary>
    private int i;
    public int time;
    public GameObject Hand;
    public float sec;
    public AudioClip SFX;
    public float time1;
    void FixedUpdate()
    {
        if (OnCol == true)
        {
            i = i + 1;
        }
        // Bands include their upper bound: with time = 50, i = 120 lies in (100, 150] and shows
        // Col3, while i = 251 shows Col6.
        if (i <= time)
        {
            GetComponent<SpriteRenderer>().color = Col1;
        }
        if (i <= time * 2 && i > time)
        {
            GetComponent<SpriteRenderer>().color = Col2;
        }
        if (i <= time * 3 && i > time * 2)
        {
            GetComponent<SpriteRenderer>().color = Col3;
        }
        if (i <= time * 4 && i > time * 3)
        {
            GetComponent<SpriteRenderer>().color = Col4;
        }
        if (i <= time * 5 && i > time * 4)
        {
            GetComponent<SpriteRenderer>().color = Col5;
        }
        if (i > time * 5)
        {
            GetComponent<SpriteRenderer>().color = Col6;
        }
        // F works whether or not the player is inside, at most once every 2 s.
        if (Input.GetKey("f") && Time.time > time1)
        {
            time1 = Time.time + 2f;
            StartCoroutine(anim());
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            OnCol = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            OnCol = false;
        }
    }
    IEnumerator anim()
    {
        Hand.GetComponent<Animator>().Play("anim");
        GetComponent<AudioSource>().PlayOneShot(SFX);
        yield return new WaitForSeconds(sec);
        i = 0;
    }
}
