/*
 * Drives the example's scenes through Program.Load and Program.Press and checks the results
 * through the stub engine: which children are active, which scene is loaded, the logo's angle, the
 * wheel's order and the music source. Objects, held keys and scene builders all live in static
 * fields. So each test resets the engine and registers the scenes again before loading, and tests
 * must not run in parallel. A Press holds its keys for one frame only, so GetKeyDown sees each
 * press once.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the scripts in the example's scenes, each test from an empty world
public class MenuTests
{
    /// <summary>
    /// Reset also destroys objects kept across loads, such as an earlier test's BGM, and AddScenes
    /// overwrites the builders by name. After this, the scripts have had Awake but not Start, which
    /// the first Press runs.
    /// </summary>
    private static void Load(string scene)
    {
        Engine.Reset();
        Program.AddScenes();
        Program.Load(scene);
    }

    private static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    // The names of the object's active children
    private static string Shown(string name)
    {
        // Find only sees active objects, so asking for a hidden one throws. Direct children are
        // listed in their order, e.g. "TitleScreenCanvas LoadingScreen".
        Transform transform = GameObject.Find(name).transform;
        return string.Join(" ", Enumerable.Range(0, transform.childCount).Select(transform.GetChild)
            .Where(child => child.gameObject.activeSelf).Select(child => child.gameObject.name));
    }

    [Fact]
    public void ReturnOnTitleShowsLoadingThenLoadsSongSelectAfterTheWait()
    {
        Load("TitleScreen");
        Program.Press(1, KeyCode.Return);
        Assert.Equal("TitleScreenCanvas LoadingScreen", Shown("Canvas"));
        Assert.Equal("Logo", Shown("TitleScreenCanvas"));
        Assert.True(GameObject.Find("bar").GetComponent<Animation>().isPlaying);
        // The title is still active 101 frames after the press, and SongSelect has loaded within
        // 110 more frames.
        Program.Press(100);
        Assert.Equal("TitleScreen", Scene);
        Program.Press(110);
        Assert.Equal("SongSelect", Scene);
    }

    [Fact]
    public void TutorialOpensWithHIgnoresReturnAndClosesWithEscape()
    {
        Load("TitleScreen");
        Program.Press(2, KeyCode.H);
        Assert.Equal("TutorialScreen", Shown("Canvas"));
        Program.Press(2, KeyCode.Return);
        Assert.Equal("TutorialScreen", Shown("Canvas"));
        Program.Press(1, KeyCode.Escape);
        Assert.Equal("TitleScreenCanvas", Shown("Canvas"));
    }

    [Fact]
    public void LogoSwingsOutAndBack()
    {
        Load("TitleScreen");
        // The angle is about 5 degrees after 157 frames and back near 0 after 314.
        Program.Press(157);
        Assert.InRange(GameObject.Find("Logo").transform.localRotation.eulerAngles.z, 4.9f, 5.1f);
        Program.Press(157);
        Assert.InRange(GameObject.Find("Logo").transform.localRotation.eulerAngles.z, -0.1f, 0.1f);
    }

    private static int Middle()
    {
        return GameObject.Find("Panel").GetComponent<SongScroll>().scroll_list[2].GetComponent<SlotAnimation>().songIndex;
    }

    [Fact]
    public void ArrowsScrollTheWheelOneSongOnceItStops()
    {
        Load("SongSelect");
        Program.Press(10, KeyCode.UpArrow);
        Program.Press(40, KeyCode.UpArrow);
        Assert.Equal(1, Middle());
        Transform panel = GameObject.Find("Panel").transform;
        // Sorting by y, highest first, gives the slots top to bottom whatever their order under
        // Panel.
        Transform[] slots = Enumerable.Range(0, panel.childCount).Select(panel.GetChild).OrderByDescending(slot => slot.localPosition.y).ToArray();
        Assert.Equal(new[] { 0, 1, 2 }, slots.Select(slot => slot.GetComponent<SlotAnimation>().songIndex));
        Assert.Equal(new[] { 210f, 0f, -210f }, slots.Select(slot => MathF.Round(slot.localPosition.y)));

        Load("SongSelect");
        Program.Press(30, KeyCode.DownArrow);
        Assert.Equal(0, Middle());
    }

    [Fact]
    public void MusicPreviewsTheMiddleSongAndGoesBackToTheTitleLoop()
    {
        Load("TitleScreen");
        // The clip names come from Resources.Load, so the preview and title files must lie under
        // Assets/Resources beside the test binary. Otherwise clip is null and reading its name
        // throws.
        Program.Press(350, KeyCode.Return);
        AudioSource source = GameObject.Find("BGM").GetComponent<AudioSource>();
        Assert.Equal("song2_preview", source.clip.name);
        Assert.InRange(source.volume, 0.5f, 0.51f);
        Program.Press(1, KeyCode.UpArrow);
        Assert.Equal(0, source.volume);
        Program.Press(50);
        Assert.Equal("song1_preview", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.InRange(source.volume, 0.2f, 0.3f);
        Program.Press(2, KeyCode.Escape);
        Assert.Equal("title_bgm_loop", source.clip.name);
        Assert.True(source.isPlaying);
        Assert.Equal(0.5f, source.volume);
        // The BGM found in SongSelect survived the load, so this checks that going back to the
        // title leaves one BGM root, not two.
        Assert.Single(Engine.Roots, root => root.GetComponent<BGM>() != null);
    }

    [Fact]
    public void DifficultyArrowsMoveTheSelectionAndWrap()
    {
        Load("DifficultySelect");
        // Shown lists the six children in creation order, so "Medium Hard EasySelected" means Easy
        // is replaced by its selected form. Three downs from Easy wrap back to it, and up from
        // Easy wraps to Hard.
        Program.Press(1);
        Assert.Equal("Medium Hard EasySelected", Shown("Canvas"));
        Program.Press(2, KeyCode.DownArrow);
        Assert.Equal("Easy Hard MediumSelected", Shown("Canvas"));
        Program.Press(2, KeyCode.DownArrow);
        Program.Press(2, KeyCode.DownArrow);
        Assert.Equal("Medium Hard EasySelected", Shown("Canvas"));
        Program.Press(2, KeyCode.UpArrow);
        Assert.Equal("Easy Medium HardSelected", Shown("Canvas"));
    }

    [Theory]
    [InlineData("SongSelect", KeyCode.Return, "DifficultySelect")]
    [InlineData("SongSelect", KeyCode.Escape, "TitleScreen")]
    [InlineData("DifficultySelect", KeyCode.Return, "Gameplay")]
    [InlineData("DifficultySelect", KeyCode.Escape, "SongSelect")]
    public void EnterAndEscapeLoadTheNextAndPreviousScene(string from, KeyCode key, string to)
    {
        Load(from);
        // One frame is enough: the key is held in the frame that runs Start and Update, and the
        // load requested there takes effect at that frame's end.
        Program.Press(1, key);
        Assert.Equal(to, Scene);
    }
}
