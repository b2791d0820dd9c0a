// Stand-in for the Unity engine's static services that the game's scripts use: saved settings,
// random numbers, frame time, logging, touch input and the phone (vibration, store page).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Settings kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static float GetFloat(string key) => values.TryGetValue(key, out float value) ? value : 0f;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max) => min + random.Next(0x1000001) / 16777216f * (max - min);

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1f;

        /// <summary>One frame of 1/60 s, scaled.</summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum TouchPhase
    {
        Began,
        Stationary,
        Ended
    }

    public struct Touch
    {
        public TouchPhase phase;
        public int fingerId;
    }

    public static class Input
    {
        public static int touchCount => Engine.touches.Length;

        public static Touch GetTouch(int index) => Engine.touches[index];
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("Handheld.Vibrate: the phone vibrates");
    }

    public static class Application
    {
        public static string identifier = "com.example.surf";

        public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL: " + url);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class SerializeField : Attribute
    {
    }
}
