/*
 * Declares serializable enums for character movement states and event identifiers; LENGTH equals
 * 2.
 */
using System;

[Serializable]
public enum CharacterState
{
    Idle,
    Walking,
    Trotting,
    Running,
    Jumping,
}

[Serializable]
public enum MyEvents
{
    CHANGE_COLOR,
    JUMP,
    LENGTH,
}
