// The start: the host's part. It lays out the street in code, as a Unity scene file would, then holds the keys
// read from standard input, a line a hold ("d 40": keys, or - for none, and the steps), and after each line
// prints what a player would see and hear.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs before any object exists, so the load destroys nothing and only sets the scene name printed
// after each hold.
SceneManager.LoadScene("street");

GameObject Make(string name, float x)
{
    GameObject obj = new GameObject(name);
    obj.transform.position = new Vector3(x, 0f, 0f);
    return obj;
}

T With<T>(string name, float x) where T : Component, new()
{
    return Make(name, x).AddComponent<T>();
}

GameObject player = Make("player", 0f);
player.tag = "Player";
// The person's 2 by 2 box is centred at x 4, so the two boxes meet while the player's x lies
// strictly between 2.5 and 5.5: the gap times two must stay under 1 plus 2.
player.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
AudioSource playerAudio = player.AddComponent<AudioSource>();
playercontrol control = player.AddComponent<playercontrol>();
control.sprite = With<Animator>("sprite", 0f).gameObject;
control.ramka = With<Animator>("ramka", 0f).gameObject;
control.text = With<Text>("text", 0f).gameObject;
control.walkspeed = 0.1f;
control.sps = 0.01f;
control.devspeed = 0.02f;
soundmanager steps = player.AddComponent<soundmanager>();
steps.walkingsound1 = new AudioClip { name = "step1" };
steps.walkingsound2 = new AudioClip { name = "step2" };
steps.timeint = 0.1f;

camera cam = With<camera>("camera", 0f);
cam.gameObject.AddComponent<Camera>();
cam.kiska = player;
cam.min = -100f;
cam.max = 100f;
cam.yspeed = 0.005f;
cam.n = 10;

GameObject person = Make("person", 4f);
BoxCollider2D personBox = person.AddComponent<BoxCollider2D>();
personBox.size = new Vector2(2f, 2f);
personBox.isTrigger = true;
AudioSource personAudio = person.AddComponent<AudioSource>();
person.AddComponent<dialogsoundmanager>().sound = new AudioClip { name = "okda" };
dialog talk = person.AddComponent<dialog>();
talk.E = With<Animator>("E", 4f).gameObject;
talk.ramka = With<Animator>("their frame", 4f).gameObject;
talk.playertalkto = With<Text>("their text", 4f).gameObject;
// CopyTo fills arrays that dialog must already hold with room for three entries; a null or shorter
// array throws here.
new[] { "Hi.", "Hello, stranger.", "Bye." }.CopyTo(talk.playertalk, 0);
new[] { 1, 2, 1 }.CopyTo(talk.playerphrases2, 0);
talk.playerlen = 3;
talk.face = true;

// The exit keeps the default 1 by 1 box, so the player meets it while its x lies strictly between
// 9 and 11, and both sides get trigger messages.
SceneSwitch exit = With<SceneSwitch>("exit", 10f);
exit.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
exit.Loading = With<Animator>("Loading", 0f).gameObject;
exit.SceneName = "park";

string line;
while ((line = Console.ReadLine()) != null)
{
    // A line needs exactly a key part and a step count; a blank line or a line of three words is
    // skipped without stepping.
    string[] hold = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (hold.Length != 2)
    {
        continue;
    }
    Input.held.Clear();
    // Trimming dashes turns - into no keys, and letters are parsed case-insensitively, so dw holds
    // D and W; a letter outside KeyCode throws.
    foreach (char key in hold[0].Trim('-'))
    {
        Input.held.Add(Enum.Parse<KeyCode>(key.ToString(), true));
    }
    // Each step is 0.02 seconds, so d 40 walks for 0.8 seconds and raises t by 0.80.
    Engine.Step(int.Parse(hold[1]));
    string sounds = string.Join(" ", playerAudio.played.Concat(personAudio.played).Select(clip => clip.name));
    // Emptying both lists keeps each printed line to the sounds of its own steps.
    playerAudio.played.Clear();
    personAudio.played.Clear();
    Console.WriteLine($"t={Time.time:0.00} scene={SceneManager.GetActiveScene().name} x={player.transform.position.x:0.00} {control.sprite.GetComponent<Animator>().state}"
        + $" camera={cam.transform.position.x:0.00} E={talk.E.GetComponent<Animator>().state} loading={exit.Loading.GetComponent<Animator>().state}"
        + $" player=\"{control.text.GetComponent<Text>().text}\" other=\"{talk.playertalkto.GetComponent<Text>().text}\" sounds: {sounds}");
}
