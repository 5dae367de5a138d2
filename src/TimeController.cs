using UnityEngine;

public class TimeController : Singleton<TimeController>
{
    public static float DeltaTime { get; private set; }

    /// <summary>
    /// Fixed step of 1/60 second.
    /// </summary>
    private void Awake() => DeltaTime = 1f / 60f;

    public static void StartGame() => Time.timeScale = 1f;

    /// <summary>
    /// A timescale of zero also freezes WaitForSeconds coroutines and tweens that use scaled time.
    /// </summary>
    public static void PauseGame() => Time.timeScale = 0.0f;

    /// <summary>
    /// The scale is used directly as the multiplier, so 2 means double speed.
    /// </summary>
    public static void SpeedUpGame(int scale) => Time.timeScale = scale;
}
