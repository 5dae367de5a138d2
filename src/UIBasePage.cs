/*
 * Base page type with empty open and close hooks that subclasses override.
 */
using UnityEngine;

public abstract class UIBasePage : MonoBehaviour
{
    public virtual void OnOpen()
    {

    }

    public virtual void OnClose()
    {

    }
}
