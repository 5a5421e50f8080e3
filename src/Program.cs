/*
 * Builds SampleScene, then runs one frame for each line read from standard input, with that line's
 * space-separated words held as keys. After each frame it prints one line listing every scene
 * object's name and position, plus text where the object has one. The scene builder is registered
 * by name so that a pending LoadScene can clear the objects and rebuild them at the end of a
 * frame.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the engine's part: builds SampleScene, runs a frame for each line of keys and prints it
public static class Program {
    public static void Main() {
        // PlayerLoop.Frame looks the builder up by this name whenever a LoadScene is pending.
        SceneManager.scenes["SampleScene"] = SampleScene;
        SampleScene();
        string line;
        // A frame that sets quitting still prints its line, and the loop stops before reading
        // another, so the input "escape\nw" prints a single line.
        while (!Application.quitting && (line = Console.ReadLine()) != null) {
            Input.keys = line.Split(' ');
            PlayerLoop.Frame();
            Console.WriteLine(string.Join(" ", SceneManager.objects.Select(Show)));
        }
    }

    public static void SampleScene() {
        GameObject ball = Add("Ball", 0, 0, 0.5f, 0.5f);
        ball.tag = "ball";
        ball.AddComponent<Rigidbody>().gameObject.AddComponent<Ball>();
        Add("Bumper1", -8, 0, 0.5f, 3).AddComponent<Bumper>().isBump1 = true;
        Add("Bumper2", 8, 0, 0.5f, 3).AddComponent<Bumper>();
        Add("Goal1", -10, 0, 1, 16).AddComponent<Goal>();
        Add("Goal2", 10, 0, 1, 16).AddComponent<Goal>().isGoal1 = true;
        Add("Top", 0, 7.5f, 20, 1);
        Add("Bottom", 0, -7.5f, 20, 1);
        Add("Score1").AddComponent<TextMesh>().gameObject.AddComponent<Score>().isGoal1 = true;
        Add("Score2").AddComponent<TextMesh>().gameObject.AddComponent<Score>();
        Add("Winner").AddComponent<TextMesh>();
    }

    // An object at (x, y), with a box unless its width is 0
    static GameObject Add(string name, float x = 0, float y = 0, float width = 0, float height = 0) {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        if (width > 0) {
            thing.AddComponent<Collider>().size = new Vector3(width, height, 1);
        }
        return thing;
    }

    static string Show(GameObject thing) {
        TextMesh text = thing.GetComponent<TextMesh>();
        Vector3 at = thing.transform.position;
        // Invariant formatting keeps a dot as the decimal point in every culture. A ball at the
        // origin prints "Ball(0.00,0.00)", and an object with a TextMesh gets "=" and its text
        // even when the text is empty, as in "Winner(0.00,0.00)=".
        return FormattableString.Invariant($"{thing.name}({at.x:F2},{at.y:F2})") + (text == null ? "" : "=" + text.text);
    }
}
