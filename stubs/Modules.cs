// Stand-in for the Unity engine's modules that the game's scripts use: UI, scene loading, the
// event system, the audio mixer, and the Advertisements namespace that AdmobManager names.
using System;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public bool raycastTarget = true;
    }

    public class Text : Component
    {
        public string text;
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        void Awake() => current = this;

        public bool IsPointerOverGameObject(int pointerId) => Engine.overUI;
    }
}

namespace UnityEngine.Audio
{
    /// <summary>Nothing is heard: setting a parameter writes a line saying so.</summary>
    public class AudioMixer : Object
    {
        public bool SetFloat(string name, float value)
        {
            Console.WriteLine("AudioMixer " + this.name + ": " + name + " set to " + value + " dB");
            return true;
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Only keeps the namespace that AdmobManager names.</summary>
    public static class Advertisement
    {
    }
}
