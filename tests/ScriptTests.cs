/*
 * Exercises the scripts by building small scenes with Add, then calling their message methods
 * directly or through BroadcastMessage, and asserting on insets, boundaries, enabled flags and GUI
 * statics. xUnit makes a new instance for each test, so the constructor runs before every test. It
 * empties the object list and resets screen size, time scale, the pending click and the GameStatus
 * statics, so no test sees another test's scene.
 */
using UnityEngine;
using Xunit;

// The engine's state is static, so every test sits in this one class, runs alone and sets what it reads.
public class ScriptTests
{
    /// <summary>
    /// The GameStatus object and its MainMenu, which the button test gives a skin and a color.
    /// </summary>
    private readonly GameStatus gameStatus;

    public ScriptTests()
    {
        GameObject.all.Clear();
        // Unless a test sets another size, every number below is traced against 1920x1080.
        Screen.SetResolution(1920, 1080, true);
        Time.timeScale = 1f;
        GUI.click = null;
        // Zero is the value before any calculation; the test that presets 1 shows that a preset
        // multiplier is kept.
        GameStatus.guiMult = 0f;
        GameStatus.headsetMode = false;
        gameStatus = Add<GameStatus>("Game Status");
        gameStatus.mainMenu = gameStatus.gameObject.AddComponent<MainMenu>();
    }

    /// <summary>
    /// Puts T on a new object under the parent's transform, or at the root when the parent is null;
    /// any RequireComponent partner is added first.
    /// </summary>
    private static T Add<T>(string name, Component parent = null) where T : Component
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// At 1920x1080 an inscribed 4:3 texture is 1080 high and 1080*4/3 = 1440 wide, centred at
    /// (-720, -540); a covering one is 1920 wide and 1920*3/4 = 1440 high, at (-960, -720).
    /// </summary>
    [Theory]
    [InlineData(true, -720, -540, 1440, 1080)]
    [InlineData(false, -960, -720, 1920, 1440)]
    public void FullscreenTextureFitsInsideOrCoversTheScreen(bool inscribed, float x, float y, float width, float height)
    {
        var fullscreen = Add<FullscreenGUITexture>("Background");
        fullscreen.inscribed = inscribed;
        fullscreen.GetComponent<GUITexture>().texture = new Texture { width = 1024, height = 768 };
        fullscreen.Start();
        Assert.Equal(new Rect(x, y, width, height), fullscreen.GetComponent<GUITexture>().pixelInset);
    }

    [Fact]
    public void FullscreenTextureShowsOnlyWhileItsCameraIsMain()
    {
        var fullscreen = Add<FullscreenGUITexture>("Background");
        fullscreen.GetComponent<GUITexture>().texture = new Texture { width = 1024, height = 768 };
        // The camera starts untagged, so Camera.main is null and the texture is expected hidden
        // until the tag makes this camera main.
        fullscreen.onlySpecificCamera = Add<Camera>("Camera");
        fullscreen.Start();
        fullscreen.Update();
        Assert.False(fullscreen.GetComponent<GUITexture>().enabled);
        fullscreen.onlySpecificCamera.gameObject.tag = "MainCamera";
        fullscreen.Update();
        Assert.True(fullscreen.GetComponent<GUITexture>().enabled);
    }

    [Fact]
    public void ButtonClickBroadcastsItsMessageToTargetAndChildren()
    {
        gameStatus.mainMenu.guiSkin = new GUISkin();
        gameStatus.mainMenu.guiColor = new Color { r = 1, a = 1 };
        var target = Add<MainMenu>("Menu");
        var stick = Add<Joystick>("Stick", target);
        stick.GetComponent<GUITexture>().pixelInset = new Rect(10, 20, 30, 40);
        var button = Add<GUIButton>("Button");
        button.text = "Go";
        button.x = 2f; // clamped to the right edge: the rect is 1888,508 to 1952,572
        button.target = target.gameObject;
        button.message = "Start";
        button.Awake();
        // The click lies inside that rect. The Start message then gives the stick a boundary max
        // of (10+30, 20+40) = (40, 60), and drawing is expected to take its skin and color from
        // the menu.
        GUI.click = new Vector2(1890, 570);
        button.OnGUI();
        Assert.Equal(new Vector2(40, 60), stick.guiBoundary.max);
        Assert.Same(gameStatus.mainMenu.guiSkin, GUI.skin);
        Assert.Equal(gameStatus.mainMenu.guiColor, GUI.color);
    }

    /// <summary>
    /// At 1920x1080, (960, 540) is the screen centre. Only the paused row with showWhenPaused set
    /// expects the button to take the click; the last row also moves the click to x 900.
    /// </summary>
    [Theory]
    [InlineData(0f, true, 960, 540, true)]
    [InlineData(0f, false, 960, 540, false)]
    [InlineData(1f, true, 960, 540, false)]
    [InlineData(1f, false, 900, 540, false)]
    public void ButtonTakesAClickOnlyWhenShownAndHit(float timeScale, bool showWhenPaused, float x, float y, bool taken)
    {
        var button = Add<GUIButton>("Button");
        button.text = "Go";
        button.showWhenPaused = showWhenPaused;
        button.Awake();
        Time.timeScale = timeScale;
        GUI.click = new Vector2(x, y);
        button.OnGUI();
        // GUI.Button clears GUI.click when it takes the click, so null means taken.
        Assert.Equal(taken, GUI.click == null);
    }

    [Fact]
    public void ScalingMultipliesChildTextsAndTextures()
    {
        // 720 / 480 gives a multiplier of 1.5: offset (10, 20) becomes (15, 30), inset (2, 4, 6,
        // 8) becomes (3, 6, 9, 12), and the font size is the menu default 16 * 1.5 = 24.
        Screen.SetResolution(1280, 720, true);
        var hud = Add<GUIScaling>("HUD");
        var score = Add<GUIText>("Score", hud);
        score.pixelOffset = new Vector2(10, 20);
        var icon = Add<GUITexture>("Icon", hud);
        icon.pixelInset = new Rect(2, 4, 6, 8);
        hud.Awake();
        Assert.Equal(1.5f, GameStatus.guiMult);
        Assert.Equal(new Vector2(15, 30), score.pixelOffset);
        Assert.Equal(24, score.fontSize);
        Assert.Equal(new Rect(3, 6, 9, 12), icon.pixelInset);
    }

    [Fact]
    public void ScalingLeavesTheGuiAloneWhileTheMultiplierIsOne()
    {
        // With the multiplier preset to 1, the expected result stays 1 rather than the 720 / 480 =
        // 1.5 this screen gives, and the font size stays 0.
        GameStatus.guiMult = 1f;
        Screen.SetResolution(1280, 720, true);
        var hud = Add<GUIScaling>("HUD");
        var score = Add<GUIText>("Score", hud);
        hud.Awake();
        Assert.Equal(1f, GameStatus.guiMult);
        Assert.Equal(0, score.fontSize);
    }

    [Fact]
    public void ScaleSticksMessageMovesEachBoundaryToTheScaledInset()
    {
        // 960 / 480 = 2, so inset (10, 20, 30, 40) doubles to (20, 40, 60, 80), and the boundary
        // spans (20, 40) to (20+60, 40+80) = (80, 120).
        Screen.SetResolution(960, 960, true);
        var hud = Add<GUIScaling>("HUD");
        var stick = Add<Joystick>("Stick", hud);
        stick.GetComponent<GUITexture>().pixelInset = new Rect(10, 20, 30, 40);
        hud.Awake();
        hud.gameObject.BroadcastMessage("ScaleSticks", SendMessageOptions.DontRequireReceiver);
        Assert.Equal(new Vector2(20, 40), stick.guiBoundary.min);
        Assert.Equal(new Vector2(80, 120), stick.guiBoundary.max);
    }

    [Fact]
    public void SelectorTakesTheLastEntryTheScreenReachesAndKeepsTheTextureWhenNoneDoes()
    {
        var gui = Add<GUITexture>("Background");
        var selector = gui.gameObject.AddComponent<GUITextureSelector>();
        Texture four = new Texture(), wide = new Texture(), ultra = new Texture();
        // 1920 / 1080 is about 1.7778, which reaches 1.3333 and 1.7777 but not 2.3333, so wide is
        // the last entry reached; at 1000x1000 the ratio 1 reaches none, and wide stays.
        selector.imageSelect = new[]
        {
            new ImageSelect { aspectRatio = 1.3333f, image = four },
            new ImageSelect { aspectRatio = 1.7777f, image = wide },
            new ImageSelect { aspectRatio = 2.3333f, image = ultra },
        };
        selector.Awake();
        Assert.Same(wide, gui.texture);
        Screen.SetResolution(1000, 1000, true);
        selector.SelectTexture();
        Assert.Same(wide, gui.texture);
    }

    [Fact]
    public void PauseMessageHidesTextureTextAndCameraAndUnpauseShowsThem()
    {
        // Level has no behaviours, so the message reaches the overlay only by being passed down to
        // children.
        var level = new GameObject("Level");
        var hide = Add<HideGuiWhenPaused>("Overlay", level.transform);
        var parts = new Behaviour[] { hide.gameObject.AddComponent<GUITexture>(), hide.gameObject.AddComponent<GUIText>(), hide.gameObject.AddComponent<Camera>() };
        level.BroadcastMessage("DidPause", true, SendMessageOptions.DontRequireReceiver);
        Assert.All(parts, part => Assert.False(part.enabled));
        level.BroadcastMessage("DidPause", false, SendMessageOptions.DontRequireReceiver);
        Assert.All(parts, part => Assert.True(part.enabled));
    }

    [Fact]
    public void HeadsetModeKeepsTheGuiHiddenOnUnpause()
    {
        // With headset mode on and showInHeadsetMode off, unpausing is expected to leave the
        // camera disabled, though it starts enabled.
        GameStatus.headsetMode = true;
        var hide = Add<HideGuiWhenPaused>("Overlay");
        hide.showInHeadsetMode = false;
        var camera = hide.gameObject.AddComponent<Camera>();
        hide.DidPause(false);
        Assert.False(camera.enabled);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void RagdollCameraTakesThePlayerCameraEffectsSkippingMissingNames(bool firstPerson)
    {
        // The player camera has bloom off, noise on and no depth of field; the ragdoll starts with
        // bloom on, noise off and depth off.
        var playerCamera = Add<Camera>("Player Camera");
        playerCamera.gameObject.AddComponent<MobileBloom>().enabled = false;
        playerCamera.gameObject.AddComponent<ColoredNoise>();
        var player = Add<Player>("Player");
        if (firstPerson)
            player.fpsCam = playerCamera;
        else
            player.tpsCam = playerCamera;
        // Awake stores the player in LevelStatus.player before the ragdoll's Start runs.
        player.Awake();
        var ragdoll = Add<InheritedRagdollCameraEffects>("Ragdoll Camera");
        var bloom = ragdoll.gameObject.AddComponent<MobileBloom>();
        var noise = ragdoll.gameObject.AddComponent<ColoredNoise>();
        noise.enabled = false;
        var depth = ragdoll.gameObject.AddComponent<DepthOfField34>();
        depth.enabled = false;
        ragdoll.Start();
        // Bloom and noise take the player camera's states; depth keeps its own because the player
        // camera has no such component.
        Assert.False(bloom.enabled);
        Assert.True(noise.enabled);
        Assert.False(depth.enabled);
    }
}
