/*
 * Runs the title screen in two phases held in enable. In phase 0, H swaps the title canvas for the
 * tutorial and Escape swaps back. Return is taken only while the title is up and the tutorial
 * hidden, and it shows the loading screen, hides the prompts and plays the bar's animation. Phase
 * 1 counts frames and then loads SongSelect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class titlescreenscript : MonoBehaviour
{
    [SerializeField]
    private GameObject TitleScreenCanvas;
    [SerializeField]
    private GameObject TutorialScreen;
    [SerializeField]
    private GameObject LoadingScreen;
    [SerializeField]
    private GameObject PressEnter;
    [SerializeField]
    private GameObject KeybindsButton;
    [SerializeField]
    private GameObject TutorialButton;
    [SerializeField]
    private GameObject bar;
    /// <summary>
    /// Grows by 0.01 per frame in phase 1, so it counts frames, not seconds.
    /// </summary>
    private float entertime;
    private int enable;
    private Animation anim;
    // Start is called before the first frame update
    void Start()
    {
        entertime = 0;
        enable = 0;
        LoadingScreen.SetActive(false);
        TutorialScreen.SetActive(false);
        // bar must carry an Animation component for the Return press to play.
        anim = bar.GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
        if (enable == 0)
        {
            //opens tutorial screen
            if (Input.GetKeyDown(KeyCode.H))
            {
                TitleScreenCanvas.SetActive(false);
                TutorialScreen.SetActive(true);
            }

            //exits from tutorial screen
            if (Input.GetKeyDown(KeyCode.Escape) && TutorialScreen.activeInHierarchy == true)
            {
                TutorialScreen.SetActive(false);
                TitleScreenCanvas.SetActive(true);
            }

            //pressing enter start the game
            if (TitleScreenCanvas.activeSelf == true && TutorialScreen.activeSelf == false)
            {
                // H is handled earlier in the same frame, so pressing H with Return opens the
                // tutorial and does not start.
                if (Input.GetKeyDown(KeyCode.Return))
                {
                    // Setting 1 ends all title input, so Return cannot restart the loading
                    // sequence.
                    enable = 1;
                    LoadingScreen.SetActive(true);
                    PressEnter.SetActive(false);
                    KeybindsButton.SetActive(false);
                    TutorialButton.SetActive(false);
                    anim.Play();
                }
            }
        }

        //waits a while and then moves on to the song selection screen
        if (enable == 1)
        {
            entertime += 0.01f;
            // Passes 2 after about 200 frames, roughly 3.3 seconds at 60 frames per second.
            if (entertime > 2)
            {
                SceneManager.LoadScene("SongSelect");
            }
        }
    }
}
