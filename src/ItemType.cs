/*
 * Distinguishes the two item kinds; Background is the default value 0.
 */
using UnityEngine;

public enum ItemType
{
    Background,
    Bottle,
}
