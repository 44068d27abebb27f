// Stand-in for Unity's scene loading: the host registers how each scene index is built; a load asked for
// during a frame takes place at the start of the next one, with the old scene's objects gone.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static int pending = -1;

        public static void Register(int sceneBuildIndex, Action build) => scenes[sceneBuildIndex] = build;

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => pending = sceneBuildIndex;

        internal static void LoadPending()
        {
            if (pending < 0)
                return;
            int index = pending;
            pending = -1;
            Engine.Clear();
            // An unregistered index throws KeyNotFoundException here; Unity instead logs an error
            // at LoadScene.
            scenes[index]();
        }
    }
}
