// A plain stand-in for Unity's scene manager: the scene's objects and each scene's builder.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement;

public static class SceneManager {
    public static List<GameObject> objects = new();
    public static Dictionary<string, Action> scenes = new();
    public static string pending;

    // Done at the end of the frame
    public static void LoadScene(string name) => pending = name;
}
