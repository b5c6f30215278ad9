// Does the host's part that Unity plays: builds the four scenes in code, holds each key typed on
// standard input for one frame, runs the frames after it and prints what a player sees and hears.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // Enough for the title's wait, the wheel's animation and the music's fade-in
    private const int FramesPerKey = 400;

    /// <summary>
    /// Nothing is printed between key frames: each input line becomes FramesPerKey frames, and only
    /// the state after the last of them is shown.
    /// </summary>
    public static void Main()
    {
        AddScenes();
        // Load's own frame builds the title objects, but by then their scripts have only had
        // Awake.
        Load("TitleScreen");
        // Its first frame starts the scene's scripts
        Engine.Frame();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            KeyCode key = default;
            // Parsing is case-sensitive, so "return" is rejected while "Return" is accepted. An
            // empty line skips parsing and leaves key at its default.
            if (line != "" && !Enum.TryParse(line, out key))
            {
                Console.WriteLine("Unknown key: " + line + " (keys: " + string.Join(", ", Enum.GetNames<KeyCode>()) + ")");
                continue;
            }
            Press(FramesPerKey, line == "" ? new KeyCode[0] : new[] { key });
            Print();
        }
    }

    /// <summary>
    /// LoadScene only records the name. The frame then runs the old scene's Updates, destroys every
    /// root not marked kept and calls the new scene's builder, whose scripts start on the following
    /// frame.
    /// </summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    // Holds the keys for one frame, then runs frames with none until count frames have run
    public static void Press(int count, params KeyCode[] keys)
    {
        // Engine replaces held each frame, so GetKeyDown sees the keys only in this frame. With
        // count 1 only this frame runs, and a count below 1 still runs it.
        Engine.Frame(keys);
        for (int i = 1; i < count; i++)
        {
            Engine.Frame();
        }
    }

    public static void AddScenes()
    {
        Engine.AddScene("TitleScreen", () =>
        {
            GameObject bgm = new GameObject("BGM");
            AudioSource source = bgm.AddComponent<AudioSource>();
            // Resources.Load gives null when no file named title_bgm_loop lies under
            // Assets/Resources beside the program, and Print then reports no clip.
            source.clip = Resources.Load<AudioClip>("title_bgm_loop");
            source.volume = 0.5f;
            source.Play();
            bgm.AddComponent<BGM>();
            GameObject canvas = new GameObject("Canvas");
            // Canvas gets its children in the order TitleScreenCanvas, TutorialScreen,
            // LoadingScreen, which is the order Print and the tests list them in.
            GameObject title = Child("TitleScreenCanvas", canvas);
            Child("Logo", title).AddComponent<logo_>();
            Child("PressEnter", title);
            Child("KeybindsButton", title);
            Child("TutorialButton", title);
            Child("TutorialScreen", canvas);
            Child("bar", Child("LoadingScreen", canvas)).AddComponent<Animation>();
            // AddComponent runs the script's Awake before Bind fills its fields. Bind goes last so
            // Find can see every object built above.
            Bind(canvas.AddComponent<titlescreenscript>());
        });
        Engine.AddScene("SongSelect", () =>
        {
            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<SongEnter>();
            canvas.AddComponent<SongReturn>();
            GameObject panel = Child("Panel", canvas);
            panel.AddComponent<SongScroll>();
            foreach (float y in new[] { 210f, 0f, -210f })
            {
                GameObject slot = Child("songSlot", panel);
                // Adding the RectTransform replaces the slot's plain Transform and keeps its
                // parent, so the position is set on the transform the slot uses from here on.
                slot.AddComponent<RectTransform>().localPosition = new Vector3(-1.4217f, y, 0);
                slot.AddComponent<SlotAnimation>();
            }
        });
        Engine.AddScene("DifficultySelect", () =>
        {
            GameObject canvas = new GameObject("Canvas");
            foreach (string name in new[] { "Easy", "Medium", "Hard", "EasySelected", "MediumSelected", "HardSelected" })
            {
                Child(name, canvas);
            }
            Bind(canvas.AddComponent<diffselect>());
            canvas.AddComponent<DiffEnter>();
            canvas.AddComponent<DiffReturn>();
        });
        Engine.AddScene("Gameplay", () => { });
    }

    private static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    // Binds each [SerializeField] field to the scene's object of the same name
    private static void Bind(MonoBehaviour script)
    {
        // GetFields also returns public inherited fields but not private ones declared in base
        // classes. A name with no active object gets null, and a field whose type cannot hold a
        // GameObject makes SetValue throw.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
        {
            if (field.IsDefined(typeof(SerializeField)))
            {
                field.SetValue(script, GameObject.Find(field.Name));
            }
        }
    }

    private static void Print()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (GameObject root in Engine.Roots)
        {
            Print(root.transform, root.name);
        }
        Console.WriteLine();
    }

    /// <summary>
    /// Each line is the object's slash-separated path from its root, followed by whichever of
    /// image, audio, animation and non-zero rotation it has.
    /// </summary>
    private static void Print(Transform transform, string path)
    {
        GameObject obj = transform.gameObject;
        // An inactive object hides its whole subtree, even children that are active themselves.
        if (!obj.activeSelf)
        {
            return;
        }
        string line = "  " + path;
        Image image = obj.GetComponent<Image>();
        if (image != null)
        {
            line += "  sprite " + (image.sprite == null ? "none" : image.sprite.name) + "  y " + transform.position.y.ToString("0");
        }
        AudioSource source = obj.GetComponent<AudioSource>();
        if (source != null)
        {
            line += "  " + (source.clip == null ? "no clip" : source.clip.name) + "  volume " + source.volume.ToString("0.00") + (source.isPlaying ? "  playing" : "  paused");
        }
        Animation animation = obj.GetComponent<Animation>();
        if (animation != null)
        {
            line += animation.isPlaying ? "  animation playing" : "  animation stopped";
        }
        // The stub keeps Euler angles as given, so a negative angle prints as, e.g., -3.2 rather
        // than wrapped to 356.8.
        float angle = transform.localRotation.eulerAngles.z;
        if (angle != 0)
        {
            line += "  rotation z " + angle.ToString("0.0");
        }
        Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++)
        {
            Print(transform.GetChild(i), path + "/" + transform.GetChild(i).gameObject.name);
        }
    }
}
