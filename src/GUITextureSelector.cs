/*
 * Picks a GUITexture's image by screen aspect ratio once in Awake, from a list of images each
 * tagged with the lowest aspect it suits.
 */
using System;

[Serializable]
public partial class ImageSelect
{
    public float aspectRatio = 1.3333f;
    public UnityEngine.Texture image;
    public ImageSelect()
    {
    }
}

[Serializable]
[UnityEngine.AddComponentMenu("Shooter Engine/GUI/GUITexture Selector")]
public partial class GUITextureSelector : UnityEngine.MonoBehaviour
{
    public ImageSelect[] imageSelect = new ImageSelect[1];
    private UnityEngine.GUITexture gui;
    public virtual void Awake()
    {
        gui = GetComponent<UnityEngine.GUITexture>();
        if (gui != null)
            SelectTexture();
    }

    public virtual void SelectTexture()
    {
        float width = UnityEngine.Screen.width;
        float height = UnityEngine.Screen.height;
        float screenAspect = width / height;
        // Every entry at or below the screen aspect overwrites the texture, so the last match wins
        // and entries belong in ascending order; 1.33 then 1.77 gives 1.77 on a 1.78 screen. With
        // no match, the texture is left unchanged.
        for (int index = 0, count = imageSelect.Length; index < count; ++index)
        {
            ImageSelect image = imageSelect[index];
            {
                if (!(screenAspect < image.aspectRatio))
                    gui.texture = image.image;
            }
        }
    }

    public virtual void Main()
    {
    }
}
