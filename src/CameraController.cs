/*
 * Exposes this object's Camera statically as MainCamera once Awake has run.
 */
using UnityEngine;

public class CameraController : Singleton<CameraController>
{
    public static Camera MainCamera { get; private set; }

    void Awake()
    {
        MainCamera = GetComponent<Camera>();
    }
}
