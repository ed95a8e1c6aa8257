using System;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// The name texts of the board's entries and the colours of a chosen and an unchosen one.
/// </summary>
[Serializable]
public class TextSetColor
{
    public List<TextMeshPro> lis_TexNameEnemy = new List<TextMeshPro>();
    public List<TextMeshPro> lis_TexNameFC = new List<TextMeshPro>();
    public Color colorNotChoose;
    public Color colorWhite;
}

[Serializable]
public class SpriteEnemy
{
    public SpriteRenderer sr_InfoEnemy;
    public List<Sprite> lis_SpriteEnemy = new List<Sprite>();
}

[Serializable]
public class TextEnemyFirecracker
{
    public TextMeshPro tex1;
    public TextMeshPro tex2;
    public TextMeshPro tex3;
    public TextMeshPro tex4;
}

/// <summary>
/// speedMove is the Lerp fraction a frame.
/// </summary>
[Serializable]
public class MoveLeftToOnOff
{
    public Transform tra_ObjInfor;
    public Transform pos_On;
    public Transform pos_Off;
    public float speedMove;
}
