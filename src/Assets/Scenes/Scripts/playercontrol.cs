/*
 * Drives the player: horizontal movement with acceleration, facing and turning, and three
 * conversation modes whose data is filled in by the dialog, dialog2 and dialog3 triggers. All the
 * work happens in FixedUpdate. While moving is true, A and D move the player; otherwise it walks
 * to moveto and faces as newface says. Each dialog flag then runs its own pager: dialog and
 * dialog3 advance through talk on E via animramka1 and animramka2. dialog2 alternates player lines
 * from talk3 with replies from talk2 until phrase2 equals len. Facing is applied last by flipping
 * the sprite's x scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class playercontrol : MonoBehaviour
{
    /// <summary>
    /// Direction chosen this step: true after D, false after A. It pairs with face false and face
    /// true respectively.
    /// </summary>
    public bool curkey;
    /// <summary>
    /// curkey from the previous physics step, saved at the end of FixedUpdate.
    /// </summary>
    private bool oldkey;
    public bool dialog;
    /// <summary>
    /// true keeps the sprite at x scale 1, false mirrors it to -1.
    /// </summary>
    public bool face = true;
    public GameObject sprite;
    public GameObject text;
    public GameObject text2;
    public GameObject ramka;
    /// <summary>
    /// Frame for the second speaker; starts as ramka and is replaced by a trigger's frame when a
    /// conversation begins.
    /// </summary>
    public GameObject ramkatwo;
    public GameObject talkto;
    public string[] talk = new string[100];
    public string[] talk2 = new string[100];
    public string[] talk3 = new string[100];
    /// <summary>
    /// Cleared while the turn animation plays, which blocks run animations and the facing
    /// correction.
    /// </summary>
    public bool can = true;
    private float speed;
    public float walkspeed;
    public float runspeed;
    /// <summary>
    /// phrase indexes talk in dialog mode; phrase2 counts steps in dialog2 mode; phrase3 and
    /// phrase4 index talk2 and talk3 there.
    /// </summary>
    public int phrase;
    public int phrase2;
    public int phrase3;
    public int phrase4;
    public int len;
    public bool dialog2;
    public bool ok;
    /// <summary>
    /// Branch steps for dialog2, shared with the trigger's copy.
    /// </summary>
    public int[] phrases = new int[100];
    bool inlist;
    /// <summary>
    /// Per line of talk in dialog mode: 1 shows it in text inside ramka, 2 in talkto inside
    /// ramkatwo.
    /// </summary>
    public int[] phrases2 = new int[100];
    bool wasinlist;
    public GameObject dialogTr;
    /// <summary>
    /// Set on each dialog2 advance and cleared once phrase3 or phrase4 has moved, so each advance
    /// moves an index only once.
    /// </summary>
    private bool add = true;
    public bool canrun;
    public bool canramka = true;
    public bool moving = true;
    public float moveto;
    public bool newface;
    public bool dialog3;
    /// <summary>
    /// Cleared while a dialog or dialog3 page is being shown; dialog3 replays textap only while it
    /// is set.
    /// </summary>
    public bool cantext = true;
    public int phrase5;
    /// <summary>
    /// time limits turn starts to one per 0.05 s; time2 limits E and Q in conversations to one per
    /// 0.5 s.
    /// </summary>
    private float time;
    private float time2;
    /// <summary>
    /// CA is true while touching an object tagged CA; ca is true while the one-second slow-down
    /// timer is pending.
    /// </summary>
    public bool CA;
    public bool ca;
    /// <summary>
    /// Current step size: grows by sps per held step until it reaches speed, and resets to devspeed
    /// after keys stay released. movst is when the timer expires.
    /// </summary>
    public float movspeed;
    public float sps;
    public float movst;
    public float devspeed;
    /// <summary>
    /// canrun picks idle regardless of facing; otherwise idle2 or idle3 is chosen by face.
    /// </summary>
    private void animateidle()
    {
        if (canrun == true)
        {
            sprite.GetComponent<Animator>().Play("idle");
        }
        else if (face == true)
        {
            sprite.GetComponent<Animator>().Play("idle2");
        }
        else
        {
            sprite.GetComponent<Animator>().Play("idle3");
        }
    }
    /// <summary>
    /// Touching a CA object shows idle instead of a run or walk animation.
    /// </summary>
    private void animaterun()
    {
        if (CA == false)
        {
            if (canrun == true)
            {
                sprite.GetComponent<Animator>().Play("run");
            }
            else if (face == true)
            {
                sprite.GetComponent<Animator>().Play("walk");
            }
            else
            {
                sprite.GetComponent<Animator>().Play("walk2");
            }
        }
        else
        {
            animateidle();
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // ramkatwo must be set before FixedUpdate plays textap2 on it, so it starts as the same
        // frame as ramka.
        ramkatwo = ramka;
    }

    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {
        // If the held direction has disagreed with face for two steps and no turn is playing, face
        // is forced to match.
        if (face == true && curkey == true && oldkey == true && can == true)
        {
            face = false;
        }
        if (face == false && curkey == false && oldkey == false && can == true)
        {
            face = true;
        }
        // With no conversation running, both frames replay textap2 every step unless canramka is
        // cleared.
        if (dialog2 == false && dialog == false && dialog3 == false && canramka == true)
        {
            ramka.GetComponent<Animator>().Play("textap2");
            ramkatwo.GetComponent<Animator>().Play("textap2");
        }
        // speed caps movspeed and is also the fixed step used when walking to moveto.
        if (canrun == true)
        {
            speed = runspeed;
        }
        else
        {
            speed = walkspeed;
        }
        // Free movement: D wins if both keys are held. For example, with devspeed 0.25, sps 0.25
        // and speed 1, movspeed goes 0.25, 0.5, 0.75, 1.0 over three held steps.
        if (moving == true)
        {
            if (Input.GetKey(KeyCode.D) == true)
            {
                curkey = true;
                // The move uses movspeed before it grows, so the first held step moves by the
                // current value.
                transform.Translate(new Vector2(movspeed, 0f));
                if (movspeed < speed)
                {
                    movspeed += sps;
                }
                if (can == true)
                {
                    animaterun();
                }

            }
            else if (Input.GetKey(KeyCode.A) == true)
            {
                curkey = false;
                transform.Translate(new Vector2(-movspeed, 0f));
                if (movspeed < speed)
                {
                    movspeed += sps;
                }
                if (can == true)
                {
                    animaterun();

                }
            }
            else
            {
                // Idle plays whenever neither key is held, even mid-turn, since the can check
                // guards only the run animations.
                animateidle();
            }
        }
        else if (transform.position.x < moveto + speed && transform.position.x > moveto - speed)
        {
            // newface true turns the player to face false, with curkey set to the matching value.
            if (newface == true)
            {
                face = false;
                curkey = true;
            }
            if (newface == false)
            {
                face = true;
                curkey = false;
            }
            animateidle();
        }
        else if (transform.position.x < moveto)
        {
            animaterun();
            transform.Translate(new Vector2(speed, 0f));
            if (face == true)
            {
                face = false;
                oldkey = true;
                curkey = true;
            }
        }
        else if (transform.position.x > moveto)
        {
            animaterun();
            transform.Translate(new Vector2(-speed, 0f));
            if (face == false)
            {
                face = true;
                oldkey = false;
                curkey = false;
            }
        }
        // Once keys are released with movspeed at its cap, a one-second timer starts. If no key is
        // held when it expires, movspeed drops to devspeed. Releasing before the cap leaves
        // movspeed unchanged.
        if (movspeed >= speed && Input.GetKey(KeyCode.A) == false && ca == false && Input.GetKey(KeyCode.D) == false)
        {
            movst = Time.time + (1f);
            ca = true;
        }
        if (ca == true)
        {
            if (Time.time > movst)
            {
                if (Input.GetKey(KeyCode.A) == false && Input.GetKey(KeyCode.D) == false)
                {
                    movspeed = devspeed;
                }
                ca = false;
            }
        }
        // A change in curkey since the last step starts anim, at most once per 0.05 s.
        if (time < Time.time)
        {
            if (curkey != oldkey)
            {
                time = Time.time + (0.05f);

                StartCoroutine(anim());
            }
        }
        // E advances at most once per 0.5 s, longer than the 0.375 s a page of animramka1 waits,
        // so pages do not overlap.
        if (dialog == true)
        {
            if (Input.GetKey(KeyCode.E) && Time.time > time2)
            {
                time2 = Time.time + (0.5f);
                StartCoroutine(animramka1());
            }
        }
        if (dialog3 == true)
        {
            if (Input.GetKey(KeyCode.E) && Time.time > time2)
            {
                time2 = Time.time + (0.5f);
                StartCoroutine(animramka2());
            }
            // textap plays only until the first E, since animramka2 clears cantext and restores it
            // only when the conversation ends.
            if (cantext == true)
            {
                ramka.GetComponent<Animator>().Play("textap");
            }
        }
        // Odd phrase2 shows a reply from talk2 in talkto; even phrase2 shows the player's line
        // from talk3 in text. Trace: 0 shows talk3[0], then 1 shows talk2[0]. If 2 is in phrases,
        // step 2 shows talk3[2] and talk3[1], E or Q picks, and step 3 moves phrase3 to 2, showing
        // talk2[2] after Q or talk2[1] after E.
        if (dialog2 == true)
        {
            // inlist still holds the result for the current phrase2, so this handles the choice
            // now on screen; Q sets ok and E clears it.
            if (inlist == true)
            {
                if (Input.GetKey(KeyCode.E) && Time.time > time2)
                {
                    phrase2++;
                    add = true;
                    ok = false;
                    time2 = Time.time + (0.5f);
                }
                if (Input.GetKey(KeyCode.Q) && Time.time > time2)
                {
                    phrase2++;
                    time2 = Time.time + (0.5f);
                    ok = true;
                    add = true;
                }
            }
            else
            {
                if (Input.GetKey(KeyCode.E) && Time.time > time2 || Input.GetKey(KeyCode.Q) && Time.time > time2)
                {
                    phrase2++;
                    time2 = Time.time + (0.5f);
                    add = true;
                }
            }
            // Recomputed after any advance. A phrase2 of 0 is never a branch point, so unused zero
            // entries in phrases are ignored.
            inlist = false;
            for (int i = 0; i < 100; i++)
            {
                if (phrases[i] == phrase2 && phrase2 != 0)
                {
                    inlist = true;
                    break;
                }
            }
            // Whether the previous step was a branch, which makes the reply step skip two talk2
            // entries.
            wasinlist = false;
            for (int i = 0; i < 100; i++)
            {
                if (phrases[i] == phrase2 - 1 && phrase2 - 1 != 0)
                {
                    wasinlist = true;
                    break;
                }
            }
            // phrase4 moves by 1 normally, or by 2 on a branch so that both talk3[phrase4 − 1] and
            // talk3[phrase4] can be shown.
            if (phrase2 % 2 == 0)
            {
                ramka.GetComponent<Animator>().Play("text1");
                ramkatwo.GetComponent<Animator>().Play("text2");
                if (add == true)
                {
                    if (inlist == false)
                    {
                        phrase4++;
                    }
                    if (inlist == true)
                    {
                        phrase4 += 2;
                    }
                    add = false;
                }
                talkto.GetComponent<TextMesh>().text = "";
                text.GetComponent<TextMesh>().text = talk3[phrase4];
                if (inlist == true)
                {
                    text2.GetComponent<TextMesh>().text = talk3[phrase4 - 1];
                }
                else
                {
                    text2.GetComponent<TextMesh>().text = "";
                }

            }
            else
            {

                if (add == true)
                {
                    if (wasinlist == false)
                    {
                        phrase3++;
                        talkto.GetComponent<TextMesh>().text = talk2[phrase3];
                    }
                    if (wasinlist == true)
                    {
                        phrase3 += 2;
                        if (ok == true)
                        {
                            talkto.GetComponent<TextMesh>().text = talk2[phrase3];
                        }
                        else
                        {
                            talkto.GetComponent<TextMesh>().text = talk2[phrase3 - 1];
                        }
                    }
                    add = false;
                    text.GetComponent<TextMesh>().text = "";
                    text2.GetComponent<TextMesh>().text = "";
                }
                ramka.GetComponent<Animator>().Play("text2");
                ramkatwo.GetComponent<Animator>().Play("text1");
            }
            // The conversation ends when phrase2 reaches len: the trigger's ok is set and all
            // three texts are cleared.
            if (phrase2 == len)
            {
                dialog2 = false;
                add = true;
                dialogTr.GetComponent<dialog2>().ok = true;
                text2.GetComponent<TextMesh>().text = "";
                text.GetComponent<TextMesh>().text = "";
                talkto.GetComponent<TextMesh>().text = "";
            }
        }

        // Facing is applied last, after every rule above has settled face for this step.
        if (face == true)
        {
            sprite.transform.localScale = new Vector2(1f, 1f);
        }
        if (face == false)
        {
            sprite.transform.localScale = new Vector2(-1f, 1f);
        }
        // Saved last so the next step compares against this step's final curkey.
        oldkey = curkey;
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "CA")
        {
            CA = true;
        }
    }
    private void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "CA")
        {
            CA = false;
        }
    }
    /// <summary>
    /// With canrun set, plays razvorot and blocks can for 0.5 s before flipping face. Without it,
    /// face flips at once, within the same step, since the coroutine never yields.
    /// </summary>
    IEnumerator anim()
    {
        if (canrun == true)
        {
            can = false;
            sprite.GetComponent<Animator>().Play("razvorot");
            yield return new WaitForSeconds(0.5f);
            can = true;
        }
        face = !face;

    }
    /// <summary>
    /// Plays dialogTr's sound and hides the text. Unless this is the first page, ramka plays text2
    /// for 0.125 s. The next line then appears with alpha 0 for 0.25 s while text1 plays. Passing
    /// the last page ends dialog3 and gives movement back.
    /// </summary>
    IEnumerator animramka2()
    {
        cantext = false;
        dialogTr.GetComponent<dialogsoundmanager>().PlayOkda();
        text.GetComponent<Text>().text = "";
        // False only on the first page, while phrase5 is still -1.
        if (phrase5 + 1 != 0)
        {
            ramka.GetComponent<Animator>().Play("text2");
            yield return new WaitForSeconds(0.125f);
        }
        phrase5++;
        if (phrase5 != len)
        {
            text.GetComponent<Text>().text = talk[phrase5];
            ramka.GetComponent<Animator>().Play("text1");
            text.GetComponent<Text>().color = new Color(1, 1, 1, 0);
            yield return new WaitForSeconds(0.25f);
            text.GetComponent<Text>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            cantext = true;
            text.GetComponent<Text>().text = "";
            dialog3 = false;
            dialogTr.GetComponent<dialog3>().ok = true;
            moving = true;
        }
    }
    /// <summary>
    /// phrase is incremented first, so the starting -1 gives talk[0]. For a type 1 line ramkatwo
    /// plays text2 and then ramka plays text1 with the line in text; type 2 is the reverse, using
    /// talkto. The text2 step is skipped on the first page.
    /// </summary>
    IEnumerator animramka1()
    {
        cantext = false;
        dialogTr.GetComponent<dialogsoundmanager>().PlayOkda();
        text.GetComponent<Text>().text = "";
        talkto.GetComponent<Text>().text = "";
        phrase++;
        if (phrase != 0)
        {
            if (phrases2[phrase] == 1)
            {
                ramkatwo.GetComponent<Animator>().Play("text2");
            }
            else if (phrases2[phrase] == 2)
            {
                ramka.GetComponent<Animator>().Play("text2");
            }
            yield return new WaitForSeconds(0.125f);
        }
        if (phrase != len)
        {
            if (phrases2[phrase] == 1)
            {
                ramka.GetComponent<Animator>().Play("text1");
                text.GetComponent<Text>().text = talk[phrase];
                yield return new WaitForSeconds(0.25f);
            }
            else if (phrases2[phrase] == 2)
            {
                ramkatwo.GetComponent<Animator>().Play("text1");
                talkto.GetComponent<Text>().text = talk[phrase];
                yield return new WaitForSeconds(0.25f);
            }
        }
        else
        {
            // Past the last line: both texts clear, dialog ends, the trigger's ok is set and free
            // movement returns.
            cantext = true;
            text.GetComponent<Text>().text = "";
            talkto.GetComponent<Text>().text = "";
            dialog = false;
            dialogTr.GetComponent<dialog>().ok = true;
            moving = true;
        }
    }
}
