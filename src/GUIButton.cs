/*
 * Draws an immediate-mode button centred on a normalised screen point and broadcasts a message to
 * a target object when it is clicked. Skin and colour come from the main menu settings on the
 * scene's GameStatus, which Awake finds once. Whether the button shows follows the pause state,
 * read from the time scale.
 */
using System;

[Serializable]
[UnityEngine.AddComponentMenu("Shooter Engine/GUI/GUI Button")]
public partial class GUIButton : UnityEngine.MonoBehaviour
{
    public float x = 0.5f;
    public float y = 0.5f;
    public float buttonWidth = 64f;
    public float buttonHeight = 64f;
    public string text;
    public UnityEngine.Texture texture;
    public string guiStyle = "button";
    public bool showWhenPaused;
    public UnityEngine.GameObject target;
    public string message = "InGameMenu";
    private GameStatus gameStatus;
    public virtual void Awake()
    {
        gameStatus = (GameStatus) UnityEngine.Object.FindObjectOfType(typeof(GameStatus));
    }

    public virtual void OnGUI()
    {
        // Returns unless the pause state matches: showWhenPaused buttons appear only at time scale
        // zero, and all others only while time runs.
        if ((UnityEngine.Time.timeScale != 0 ? showWhenPaused : !showWhenPaused))
            return;
        if (gameStatus.mainMenu.guiSkin != null)
            UnityEngine.GUI.skin = gameStatus.mainMenu.guiSkin;
        UnityEngine.GUI.color = gameStatus.mainMenu.guiColor;
        // x and y are clamped to 0..1 and mark the centre; at x 0.5 on a 1280-wide screen, a
        // 64-wide button starts at 608.
        if (text != string.Empty && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Mathf.Clamp01(x) * UnityEngine.Screen.width - buttonWidth * 0.5f, UnityEngine.Mathf.Clamp01(y) * UnityEngine.Screen.height - buttonHeight * 0.5f, buttonWidth, buttonHeight), new UnityEngine.GUIContent(text), guiStyle))
        {
            if (target != null && message != string.Empty)
                target.BroadcastMessage(message, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
        else if (texture != null && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Mathf.Clamp01(x) * UnityEngine.Screen.width - buttonWidth * 0.5f, UnityEngine.Mathf.Clamp01(y) * UnityEngine.Screen.height - buttonHeight * 0.5f, buttonWidth, buttonHeight), new UnityEngine.GUIContent(texture), guiStyle))
        {
            if (target != null && message != string.Empty)
                target.BroadcastMessage(message, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Main()
    {
    }
}
