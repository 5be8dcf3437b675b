/*
 * Copies the on/off state of each named camera effect from the player's camera onto the same-named
 * component on this object, once at Start.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Shooter Engine/Camera/Inherited Ragdoll Camera Effects")]
public class InheritedRagdollCameraEffects : MonoBehaviour
{
    public string[] inheritedEffects = new string[]
    {
        "MobileBloom",
        "ColoredNoise",
        "DepthOfField34"
    };

    private Player player;
    private Transform playerCamera;

    public virtual void Start()
    {
        player = LevelStatus.player;
        // Uses the first-person camera when it exists and falls back to the third-person camera
        // when fpsCam is null.
        playerCamera = player.fpsCam != null ? player.fpsCam.transform : player.tpsCam.transform;

        foreach (var effect in inheritedEffects)
        {
            MonoBehaviour ragdollEffect = GetComponent(effect) as MonoBehaviour;
            MonoBehaviour playerEffect = playerCamera.GetComponent(effect) as MonoBehaviour;

            // Names found on only one object are skipped, so this object's own setting stays
            // unchanged.
            if (ragdollEffect != null && playerEffect != null)
                ragdollEffect.enabled = playerEffect.enabled;
        }
    }

    public virtual void Main() { }
}
