/*
 * Routes music, sound effects and vibration through Watermelon's audio system and one on/off
 * preference kept in PlayerPrefs under "sound", which defaults to on. While the preference is off,
 * no music, sound or vibration starts. ToggleSound stores the new value and starts or releases the
 * music to match.
 */
using Watermelon;
using UnityEngine;

public class AudioController : Singleton<AudioController>
{
    public static Sounds Sounds;
    public static bool SoundEnabled
    {
        get
        {
            // Any stored value other than 1 counts as off.
            return PlayerPrefs.GetInt("sound", 1) == 1;
        }
    }
    void Awake()
    {
        // Cached in Awake so other classes can read AudioController.Sounds; it is null until then.
        Sounds = Watermelon.AudioController.AudioSettings.Sounds;
        if (SoundEnabled)
        {
            PlayMusic();
        }
    }

    public static void PlayMusic()
    {
        if (!SoundEnabled)
            return;
        Watermelon.AudioController.PlayRandomMusic();
    }

    public static void StopMusic()
    {
        Watermelon.AudioController.ReleaseMusic();
    }

    public static void PlaySound(AudioClip clip)
    {
        if (!SoundEnabled)
            return;
        if (clip == null)
            return;

        Watermelon.AudioController.PlaySound(clip, 1f, 1f);
    }

    public static void Vibrate(long milliseconds)
    {
        if (!SoundEnabled)
            return;

        Vibration.Vibrate(milliseconds);
    }

    public static void ToggleSound(bool on)
    {
        if (on)
        {
            PlayerPrefs.SetInt("sound", 1);
            PlayMusic();
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
            StopMusic();
        }
    }
}
