/*
 * Stretches a GUITexture across the screen while keeping the image's aspect ratio, either fitting
 * it inside the screen (inscribed) or covering the screen. Start centres the element on the
 * viewport and reads the aspect from the texture size once. Update then recomputes the pixel inset
 * on every frame the element is enabled, so changes in resolution are followed.
 */
using System;

[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.GUITexture))]
[UnityEngine.AddComponentMenu("Shooter Engine/GUI/Fullscreen GUITexture")]
public partial class FullscreenGUITexture : UnityEngine.MonoBehaviour
{
    public bool inscribed = true;
    public UnityEngine.Camera onlySpecificCamera;
    private UnityEngine.GUITexture gui;
    private float imageAspect;
    public virtual void Start()
    {
        // Zero scale makes the pixel inset alone set the drawn size, centred on the viewport
        // midpoint.
        transform.position = new UnityEngine.Vector3(0.5f, 0.5f, -1f);
        transform.localScale = new UnityEngine.Vector3(0f, 0f, 1f);
        gui = GetComponent<UnityEngine.GUITexture>();
        if (gui.texture != null)
        {
            UnityEngine.Rect inset = gui.pixelInset;
            inset.width = gui.texture.width;
            inset.height = gui.texture.height;
            gui.pixelInset = inset;
        }
        // Without a texture, the aspect comes from whatever inset was already set.
        imageAspect = gui.pixelInset.width / gui.pixelInset.height;
        SetTexture();
    }

    public virtual void Update()
    {
        // With a camera assigned, the texture shows only while that camera is the main one.
        if (onlySpecificCamera)
            gui.enabled = onlySpecificCamera == UnityEngine.Camera.main;
        if (gui.enabled)
            SetTexture();
    }

    public virtual void SetTexture()
    {
        float width = UnityEngine.Screen.width;
        float height = UnityEngine.Screen.height;
        float screenAspect = width / height;
        // Inscribed on a 1920x1080 screen with imageAspect 1.33: height fills, giving a 1440x1080 rect at
        // (-720, -540). Otherwise the width fills.
        gui.pixelInset = !(inscribed ? screenAspect > imageAspect : screenAspect < imageAspect) ? new UnityEngine.Rect(-UnityEngine.Screen.width * 0.5f, -(UnityEngine.Screen.width / imageAspect) * 0.5f, UnityEngine.Screen.width, UnityEngine.Screen.width / imageAspect) : new UnityEngine.Rect(-UnityEngine.Screen.height * imageAspect * 0.5f, -UnityEngine.Screen.height * 0.5f, UnityEngine.Screen.height * imageAspect, UnityEngine.Screen.height);
    }

    public virtual void Main()
    {
    }
}
