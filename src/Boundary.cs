/*
 * Serializable holder for two Vector2 values, min and max, both zeroed on construction.
 */
using System;

[Serializable]
public partial class Boundary
{
    public UnityEngine.Vector2 min;
    public UnityEngine.Vector2 max;
    public Boundary()
    {
        min = UnityEngine.Vector2.zero;
        max = UnityEngine.Vector2.zero;
    }
}
