/*
 * Follows kiska horizontally while its x lies strictly between min and max, and bobs vertically by
 * yspeed while A or D is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class camera : MonoBehaviour
{
    public GameObject kiska;
    public float speed;
    public float max;
    public float min;

    public float yspeed;
    bool up;
    private int i;
    public int n;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Re-read every step, so the inspector speed is overwritten; it stays just below movspeed.
        speed = kiska.GetComponent<playercontrol>().movspeed - 0.001f;
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.D))
        {
            i++;
            if (up == true)
            {
                transform.Translate(0, yspeed, 0);
            }
            if (up == false)
            {
                transform.Translate(0, -yspeed, 0);
            }
            // With n = 10, the object rises for ten held steps, then falls for ten; with n ≤ 0, i
            // never equals n, so direction never flips.
            if (i == n)
            {
                i = 0;
                up = !up;
            }
        }
        if (kiska.transform.position.x < max && kiska.transform.position.x > min)
        {
            if (gameObject.transform.position.x < kiska.transform.position.x)
            {

                transform.Translate(new Vector2(speed, 0f));
            }

            if (gameObject.transform.position.x > kiska.transform.position.x)
            {

                transform.Translate(new Vector2(-speed, 0f));
            }
        }
    }
}
