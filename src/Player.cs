/*
 * Holds the player's two cameras and stores itself in LevelStatus.player on Awake.
 */
using System;

[Serializable]
public partial class Player : UnityEngine.MonoBehaviour
{
    public UnityEngine.Camera fpsCam;
    public UnityEngine.Camera tpsCam;
    public virtual void Awake()
    {
        LevelStatus.player = this;
    }
}
