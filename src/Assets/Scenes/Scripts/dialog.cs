/*
 * Lets the player start a conversation while standing in this trigger. Pressing E copies this
 * object's lines, speaker layout and frame into playercontrol and sets its dialog flag.
 * playercontrol then walks the player to this object's x and pages through the lines with
 * animramka1. The E prompt plays ap while a start is possible and dawn otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class dialog : MonoBehaviour
{
    public string[] playertalk = new string[100];
    public GameObject playertalkto;
    public int playerlen;
    /// <summary>
    /// Per line, 1 or 2 selects which of playercontrol's two frames and texts show it.
    /// </summary>
    public int[] playerphrases2 = new int[100];
    /// <summary>
    /// Set true by playercontrol when the conversation reaches playerlen.
    /// </summary>
    public bool ok;
    public bool canstart;
    public GameObject E;
    public Collider2D player;
    public GameObject ramka;
    public bool face;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (canstart == true)
        {
            if (Input.GetKey(KeyCode.E) == true)
            {
                canstart = false;
                // moveto together with moving = false makes playercontrol walk the player to this
                // object's x instead of reading movement keys.
                player.GetComponent<playercontrol>().moveto = transform.position.x;
                player.GetComponent<playercontrol>().moving = false;
                player.GetComponent<playercontrol>().dialog = true;
                // phrase starts at -1 because animramka1 increments before reading, so the first E
                // shows talk[0].
                player.GetComponent<playercontrol>().phrase = -1;
                player.GetComponent<playercontrol>().len = playerlen;
                player.GetComponent<playercontrol>().dialogTr = gameObject;
                player.GetComponent<playercontrol>().ramkatwo = ramka;
                player.GetComponent<playercontrol>().talkto = playertalkto;
                // The array object itself is handed over, so both sides see the same phrases2.
                // talk below is copied entry by entry instead.
                player.GetComponent<playercontrol>().phrases2 = playerphrases2;
                player.GetComponent<playercontrol>().newface = face;
                // Exactly 100 entries are copied, replacing whatever an earlier conversation left
                // in talk.
                for (int a = 0; a < 100; a++)
                {
                    player.GetComponent<playercontrol>().talk[a] = playertalk[a];
                }
            }
            E.GetComponent<Animator>().Play("ap");
        }
        else
        {
            E.GetComponent<Animator>().Play("dawn");
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Entering only arms a start when no dialog of any kind is running.
        if (other.gameObject.tag == "Player" && other.GetComponent<playercontrol>().dialog2 == false && other.GetComponent<playercontrol>().dialog == false && other.GetComponent<playercontrol>().dialog3 == false)
        {
            canstart = true;
            player = other;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        // Leaving during a conversation is ignored; canstart was already cleared by the E press.
        if (other.gameObject.tag == "Player" && other.GetComponent<playercontrol>().dialog2 == false && other.GetComponent<playercontrol>().dialog == false && other.GetComponent<playercontrol>().dialog3 == false)
        {
            canstart = false;
            player = other;
        }
    }
}
