/*
 * Bundles three enum settings for how a move starts, finishes and steps; a new instance holds each
 * enum's first member.
 */
using System;

[Serializable]
public class TypeMoveObj
{
    public TypeMoveStart typeMoveStart;
    public TypeMoveFnish typeMoveFinish;
    public TypeMoving typeMoving;
}

public enum TypeMoveStart
{
    stratMoveStart,
    noMoveStart
}

public enum TypeMoveFnish
{
    noOff,
    thisObjOff,
    parentOff
}

public enum TypeMoving
{
    Lerp,
    MoveTowards
}
