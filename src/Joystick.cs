using System;

[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.GUITexture))]
public partial class Joystick : UnityEngine.MonoBehaviour
{
    public Boundary guiBoundary = new Boundary();
    public virtual void Start()
    {
        // The boundary spans the GUITexture's inset, so it follows a scaled inset when Start runs again.
        UnityEngine.Rect inset = GetComponent<UnityEngine.GUITexture>().pixelInset;
        guiBoundary.min = new UnityEngine.Vector2(inset.x, inset.y);
        guiBoundary.max = new UnityEngine.Vector2(inset.x + inset.width, inset.y + inset.height);
    }
}
