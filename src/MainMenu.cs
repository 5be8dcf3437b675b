/*
 * Holds menu GUI settings: skin, color and a default font size of 16.
 */
using System;

[Serializable]
public partial class MainMenu : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin guiSkin;
    public UnityEngine.Color guiColor = UnityEngine.Color.white;
    public int defaultFontSize = 16;
}
