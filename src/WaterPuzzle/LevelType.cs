/*
 * Declares the level kind (normal or challenge) and which limit a level imposes.
 */
using UnityEngine;

namespace WaterPuzzle
{
    public enum LevelType
    {
        Normal,
        Challenge
    }

    public enum RestrictType
    {
        Time,
        Steps,
        Bottles,
        None
    }
}
