// Plain stand-in for the Watermelon toolkit's audio system (the audio device): each call writes one line naming the clip; the clips are blank and named after their fields.
using UnityEngine;

namespace Watermelon
{
    public class Sounds
    {
        public AudioClip Click = Clip("Click");
        public AudioClip Open = Clip("Open");
        public AudioClip PopUp = Clip("PopUp");
        public AudioClip Bottle = Clip("Bottle");
        public AudioClip PourNegeative = Clip("PourNegeative");
        public AudioClip[] Pour = { Clip("Pour1"), Clip("Pour2"), Clip("Pour3"), Clip("Pour4") };
        public AudioClip FillUp = Clip("FillUp");
        public AudioClip Victory = Clip("Victory");
        public AudioClip Withdrawal = Clip("Withdrawal");

        internal static AudioClip Clip(string name)
        {
            return new AudioClip { name = name };
        }
    }

    public class AudioSettings
    {
        public Sounds Sounds = new Sounds();
        public AudioClip[] Music = { Sounds.Clip("Music") };
    }

    public static class AudioController
    {
        public static AudioSettings AudioSettings { get; } = new AudioSettings();
        static AudioClip music;

        public static void PlaySound(AudioClip clip, float volume = 1f, float pitch = 1f)
        {
            Debug.Log("Audio PlaySound " + clip.name);
        }

        public static void PlayRandomMusic()
        {
            music = AudioSettings.Music[Random.Range(0, AudioSettings.Music.Length)];
            Debug.Log("Audio PlayRandomMusic " + music.name);
        }

        public static void ReleaseMusic()
        {
            Debug.Log("Audio ReleaseMusic " + (music != null ? music.name : "(none)"));
            music = null;
        }
    }
}
