/*
 * Hides this object's GUITexture, GUIText and Camera when DidPause reports a pause, and shows them
 * again on resume.
 */
using System;

[Serializable]
[UnityEngine.AddComponentMenu("Shooter Engine/GUI/Hide GUI When Paused")]
public partial class HideGuiWhenPaused : UnityEngine.MonoBehaviour
{
    public bool showInHeadsetMode = true;
    public virtual void DidPause(bool pause)
    {
        // In headset mode with showInHeadsetMode off, a resume is treated as a pause, so the
        // components stay hidden.
        if (!showInHeadsetMode && GameStatus.headsetMode && !pause)
            pause = true;
        if (GetComponent<UnityEngine.GUITexture>() != null)
            GetComponent<UnityEngine.GUITexture>().enabled = !pause;
        if (GetComponent<UnityEngine.GUIText>() != null)
            GetComponent<UnityEngine.GUIText>().enabled = !pause;
        if (GetComponent<UnityEngine.Camera>() != null)
            GetComponent<UnityEngine.Camera>().enabled = !pause;
    }

    public virtual void Main()
    {
    }
}
