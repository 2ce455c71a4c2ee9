using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's time, scene and held keys are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Lays out objects in code, as a scene file would, and holds keys through the engine's steps.
public abstract class SceneTest
{
    protected SceneTest()
    {
        // xUnit builds a new instance for each test, so every test starts from a reset engine.
        Engine.Reset();
    }

    protected static GameObject Make(string name, float x = 0f)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, 0f, 0f);
        return obj;
    }

    protected static T Add<T>(string name, float x = 0f) where T : Component, new()
    {
        return Make(name, x).AddComponent<T>();
    }

    protected static GameObject Animated(string name)
    {
        return Add<Animator>(name).gameObject;
    }

    protected static void Trigger(Component script)
    {
        script.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
    }

    // A body with a solid box, such as a "Player" or a "CA" wall.
    protected static GameObject Tagged(string tag, float x, float size = 1f)
    {
        GameObject obj = Make(tag, x);
        obj.tag = tag;
        obj.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return obj;
    }

    // The player as the street holds it: its sprite, frame and texts, and a box.
    protected static playercontrol Player(float x)
    {
        playercontrol player = Tagged("Player", x).AddComponent<playercontrol>();
        player.sprite = Animated("sprite");
        player.ramka = Animated("ramka");
        // The player's text carries both Text and TextMesh, since dialog and dialog3 are read
        // through Text and dialog2 through TextMesh.
        player.text = Add<Text>("text").gameObject;
        player.text.AddComponent<TextMesh>();
        player.text2 = Add<TextMesh>("text2").gameObject;
        player.walkspeed = 0.1f;
        player.sps = 0.05f;
        return player;
    }

    // A talk's trigger with the dialogue sound, as dialog and dialog3 need it.
    protected static T Talker<T>(float x) where T : Component, new()
    {
        T talk = Add<T>("talker", x);
        Trigger(talk);
        talk.gameObject.AddComponent<AudioSource>();
        talk.gameObject.AddComponent<dialogsoundmanager>().sound = new AudioClip { name = "okda" };
        return talk;
    }

    protected static void Hold(int steps, params KeyCode[] keys)
    {
        // Replaces the held keys rather than adding to them. With no keys given, nothing is held
        // for these steps.
        Input.held.Clear();
        Input.held.UnionWith(keys);
        Engine.Step(steps);
    }

    // A press, and the half second that a talk waits for the next one.
    protected static void Press(KeyCode key = KeyCode.E)
    {
        Hold(1, key);
        Hold(29);
    }

    protected static string State(GameObject obj)
    {
        // Null while the animator has been given no state, which several tests assert.
        return obj.GetComponent<Animator>().state;
    }

    protected static string Shown(GameObject obj)
    {
        return obj.GetComponent<Text>().text;
    }
}
