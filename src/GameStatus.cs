using System;

[Serializable]
public partial class GameStatus : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// The GUI is laid out for a 480-pixel-high screen. Zero until the first calculation.
    /// </summary>
    public static float guiMult;
    public static bool headsetMode;
    public MainMenu mainMenu;
    public virtual void CalculateGUIMult()
    {
        guiMult = UnityEngine.Screen.height / 480f;
    }
}
