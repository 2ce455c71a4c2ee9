/*
 * Offers a conversation with a single text box while the player stands in this trigger. Pressing E
 * copies its lines, length and facing into playercontrol and stops free movement so the player
 * walks to this object's x. It then sets dialog3, after which playercontrol's animramka2 pages
 * through talk with each further E. The E prompt plays ap while a start is possible and dawn
 * otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class dialog3 : MonoBehaviour
{
    public string[] playertalk = new string[100];
    public int playerlen;
    /// <summary>
    /// Set true by playercontrol when the last page has been passed.
    /// </summary>
    public bool ok;
    public bool canstart;
    public GameObject E;
    public bool face;
    public Collider2D player;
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
                // face becomes playercontrol's newface, which sets which way the player turns on
                // arriving at moveto.
                player.GetComponent<playercontrol>().newface = face;
                player.GetComponent<playercontrol>().moveto = transform.position.x;
                player.GetComponent<playercontrol>().moving = false;
                player.GetComponent<playercontrol>().dialog3 = true;
                // phrase5 starts at -1 since animramka2 increments before reading talk, so the
                // first page is talk[0]. The conversation ends when phrase5 reaches playerlen.
                player.GetComponent<playercontrol>().phrase5 = -1;
                player.GetComponent<playercontrol>().len = playerlen;
                player.GetComponent<playercontrol>().dialogTr = gameObject;
                // Exactly 100 entries are copied, replacing anything left from an earlier
                // conversation.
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
        // Only arms a start when no dialog is running, so passing through during one does not
        // queue another.
        if (other.gameObject.tag == "Player" && other.GetComponent<playercontrol>().dialog2 == false && other.GetComponent<playercontrol>().dialog == false && other.GetComponent<playercontrol>().dialog3 == false)
        {
            canstart = true;
            player = other;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        // Exits during a conversation are ignored; the E press already cleared canstart.
        if (other.gameObject.tag == "Player" && other.GetComponent<playercontrol>().dialog2 == false && other.GetComponent<playercontrol>().dialog == false && other.GetComponent<playercontrol>().dialog3 == false)
        {
            canstart = false;
            player = other;
        }
    }
}
