// Stand-in for Unity's Application, Debug, Screen and SceneManager. Scenes are not here: a load is
// printed and recorded, and a single load unloads the current scene's objects.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The device's network; a host may switch it off.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void LoadLevelAdditive(string name) { SceneManager.LoadScene(name, LoadSceneMode.Additive); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogException(Exception exception)
        {
            Engine.Exceptions.Add(exception);
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message);
        }
    }

    /// <summary>A phone's screen: 1920 x 1080 pixels at 440 dots an inch.</summary>
    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static float dpi { get { return 440f; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        /// <summary>The scenes asked for, in order, with the mode of each.</summary>
        public static readonly List<KeyValuePair<string, LoadSceneMode>> Loaded = new List<KeyValuePair<string, LoadSceneMode>>();

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Console.WriteLine("[scene] load " + sceneName + (mode == LoadSceneMode.Additive ? " (additive)" : ""));
            Loaded.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
            if (mode == LoadSceneMode.Single)
                Engine.Clear();
        }
    }
}
