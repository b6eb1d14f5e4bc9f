// Stands in for the Unity engine's scene loading; the scene builders are the stand-in's own, registered by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();

        //ends the loaded scene's objects and coroutines, then builds the scene registered under that name
        public static void LoadScene(string sceneName)
        {
            FrameRunner.sceneObjects = new List<GameObject>();
            FrameRunner.coroutines = new List<FrameRunner.Routine>();
            sceneBuilders[sceneName]();
        }
    }
}
