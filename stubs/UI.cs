// Stand-in for Unity's UI, events and scene management (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement): images, buttons the host clicks, and scene loads at frame end.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();
        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners)
            {
                try { call(); }
                catch (Exception e) { Engine.Log(e); }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
