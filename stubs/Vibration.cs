// Plain stand-in for the Vibration plug-in (the phone's vibrator): each call writes a line.
using UnityEngine;

public static class Vibration
{
    public static void Vibrate(long milliseconds)
    {
        Debug.Log("Vibration Vibrate " + milliseconds + " ms");
    }
}
