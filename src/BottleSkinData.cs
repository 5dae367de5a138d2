/*
 * Serializable bottle skin: name, bottle, water and shop sprites.
 */
using System;
using UnityEngine;

[Serializable]
public class BottleSkinData
{
    public String Name = "default";
    public Sprite BottleSprite;
    public Sprite WaterSprite;
    public Sprite SkinInShopSprite;
}
