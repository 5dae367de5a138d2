/*
 * Serializable background entry: a name, its sprites and a draw mode.
 */
using System;
using UnityEngine;

[Serializable]
public class BgData
{
    public String Name = "default";
    public Sprite BgSprite;
    public Sprite BgInShopSprite;
	public SpriteDrawMode DrawMode;
}
