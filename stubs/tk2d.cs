// Stand-in for the 2D Toolkit plug-in: sprites, sprite collections and text meshes with no
// drawing. A tk2d button's tap is the host's SendMessage, so no tk2d UI class is here.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
    public string[] spriteNames = new string[0];
    public int GetSpriteIdByName(string name) => Array.IndexOf(spriteNames, name);
}

public class tk2dSprite : Component
{
    public tk2dSpriteCollectionData Collection;
    public int spriteId, SortingOrder;
    public void SetSprite(int newSpriteId) => spriteId = newSpriteId;
}

public class tk2dTextMesh : Component
{
    public string text;
}
