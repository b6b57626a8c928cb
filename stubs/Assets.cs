// Stand-in for Unity's scene components and assets that the scripts touch: Camera, Renderer,
// Material, Sprite, Animator, Resources (assets a host registers under a path) and HideInInspector.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first camera on an active object of the scene.</summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class Material : Object
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        /// <summary>The state last asked for by Play, or null.</summary>
        public string state { get; private set; }

        public void Play(string stateName) { state = stateName; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        /// <summary>Host side: makes an object an asset under a path, taking it out of the scene.</summary>
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go)
                Engine.RemoveFromScene(go);
            assets[path] = asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
