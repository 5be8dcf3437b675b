/*
 * Multiplies the pixel offsets, font sizes and insets of GUI elements by the shared GameStatus GUI
 * multiplier. Awake finds GameStatus and stops early when it is absent or the multiplier is 1.
 * Otherwise it fills any empty element lists from this object's children and then scales once.
 * Joysticks are re-initialised only when ScaleSticks is called.
 */
using System;

[Serializable]
[UnityEngine.AddComponentMenu("Shooter Engine/GUI/GUI Scaling")]
public partial class GUIScaling : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIText[] texts;
    public UnityEngine.GUITexture[] textures;
    public Joystick[] joysticks;
    private GameStatus gameStatus;
    public GUIScaling()
    {
    }

    public virtual void Awake()
    {
        gameStatus = (GameStatus) UnityEngine.Object.FindObjectOfType(typeof(GameStatus));
        if (gameStatus == null || GameStatus.guiMult == 1f)
            return ;
        gameStatus.CalculateGUIMult();
        if (UnityScript.Lang.Extensions.get_length(texts) == 0)
            texts = gameObject.GetComponentsInChildren<UnityEngine.GUIText>(true);
        if (UnityScript.Lang.Extensions.get_length(textures) == 0)
            textures = gameObject.GetComponentsInChildren<UnityEngine.GUITexture>(true);
        if (UnityScript.Lang.Extensions.get_length(joysticks) == 0)
            joysticks = gameObject.GetComponentsInChildren<Joystick>(true);
        ScaleGUI(GameStatus.guiMult);
    }

    public virtual void ScaleGUI(float mult)
    {
        // Scaling works on the current values, so each further call compounds the size.
        for (int index = 0, count = texts.Length; index < count; ++index)
        {
            UnityEngine.GUIText text = texts[index];
            {
                UnityEngine.Vector2 offset = text.pixelOffset;
                offset.x = offset.x * mult;
                offset.y = offset.y * mult;
                text.pixelOffset = offset;
                // A font size of zero or less means the default, so the main menu's default size
                // is scaled instead: a default of 14 at multiplier 2 gives 28.
                float scale = (text.fontSize <= 0 ? gameStatus.mainMenu.defaultFontSize : text.fontSize) * mult;
                text.fontSize = UnityEngine.Mathf.RoundToInt(scale);
            }
        }
        for (int index = 0, count = textures.Length; index < count; ++index)
        {
            UnityEngine.GUITexture texture = textures[index];
            {
                // An inset of (-32, -32, 64, 64) at multiplier 2 becomes (-64, -64, 128, 128), so
                // it stays centred on the same anchor.
                UnityEngine.Rect inset = texture.pixelInset;
                inset.x = inset.x * mult;
                inset.y = inset.y * mult;
                inset.width = inset.width * mult;
                inset.height = inset.height * mult;
                texture.pixelInset = inset;
            }
        }
    }

    public virtual void ScaleSticks()
    {
        for (int index = 0, count = joysticks.Length; index < count; ++index)
        {
            Joystick joystick = joysticks[index];
            {
                // Each joystick's Start is invoked again rather than being scaled here.
                joystick.Start();
            }
        }
    }

    public virtual void Main()
    {
    }
}
