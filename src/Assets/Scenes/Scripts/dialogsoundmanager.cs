using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class dialogsoundmanager : MonoBehaviour
{
    public AudioClip sound;
    public AudioSource AudioSrc;
    public void PlayOkda()
    {
        AudioSrc.PlayOneShot(sound);
    }
    // Start is called before the first frame update
    void Start()
    {
        AudioSrc = GetComponent<AudioSource>();
    }
}
