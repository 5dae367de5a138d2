using UnityEngine;

/// <summary>
/// Shared UI sprites.
/// </summary>
public class UIDefine : ScriptableObject
{
    public Sprite soundOn;
    public Sprite soundOff;
}
