// Stand-in for the DarkTonic.MasterAudio package: prints each sound and custom event it is given,
// and the master volume and playlist level when they change.
using System;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class MasterAudio
    {
        static float master = 1, playlists = 1;

        public static float MasterVolumeLevel
        {
            get => master;
            set { if (value != master) Console.WriteLine($"master volume {value}"); master = value; }
        }

        public static void FadeAllPlaylistsToVolume(float volume, float fadeTime)
        {
            if (volume != playlists) Console.WriteLine($"playlists to volume {volume}");
            playlists = volume;
        }

        public static void PlaySound(string sound) => Console.WriteLine("sound " + sound);

        public static void FireCustomEvent(string customEventName, Vector3 origin, bool logDupe = true) => Console.WriteLine("event " + customEventName);
    }
}
