/*
 * Starts a branching conversation as soon as the player enters this trigger, with no key press. It
 * points playercontrol at this object, copies two line arrays and the list of branch steps into
 * it, and sets dialog2. playercontrol then runs the exchange until phrase2 reaches playerlen.
 * Entry is ignored while any dialog is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class dialog2 : MonoBehaviour
{
    public string[] playertalk2 = new string[100];
    public string[] playertalk3 = new string[100];
    public GameObject playertalkto;
    /// <summary>
    /// phrase2 values at which playercontrol offers a two-line choice; zeros are never treated as
    /// branch points.
    /// </summary>
    public int[] playerphrases = new int[100];
    public int playerlen;
    public bool ok;
    public GameObject ramka;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && other.GetComponent<playercontrol>().dialog2 == false && other.GetComponent<playercontrol>().dialog == false && other.GetComponent<playercontrol>().dialog3 == false)
        {
            other.GetComponent<playercontrol>().talkto = playertalkto;
            other.GetComponent<playercontrol>().dialog2 = true;
            // phrase2 starts at 0, while phrase3 and phrase4 start at -1 because playercontrol
            // increments those before indexing talk2 and talk3.
            other.GetComponent<playercontrol>().phrase2 = 0;
            other.GetComponent<playercontrol>().phrase3 = -1;
            other.GetComponent<playercontrol>().phrase4 = -1;
            other.GetComponent<playercontrol>().len = playerlen;
            other.GetComponent<playercontrol>().dialogTr = gameObject;
            other.GetComponent<playercontrol>().ramkatwo = ramka;
            // Copies the first 100 entries of each array into playercontrol's own arrays.
            for (int a = 0; a < 100; a++)
            {
                other.GetComponent<playercontrol>().talk2[a] = playertalk2[a];
                other.GetComponent<playercontrol>().talk3[a] = playertalk3[a];
                other.GetComponent<playercontrol>().phrases[a] = playerphrases[a];
            }
        }
    }
}
