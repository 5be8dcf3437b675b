/*
 * Shares the Player through a static field that Player.Awake sets.
 */
using System;

[Serializable]
public partial class LevelStatus
{
    public static Player player;
}
