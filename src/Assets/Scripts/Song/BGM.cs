/*
 * Plays background music across scenes as one surviving object: Awake marks it persistent and
 * destroys any later copy. While a Panel exists, it follows the song in entry 2 of SongScroll's
 * list, swaps to that song's preview clip and fades it in. Holding a scroll key in SongSelect
 * pauses and mutes it until the keys are released. On returning to TitleScreen from the song
 * screen, it switches back to the title loop at half volume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BGM : MonoBehaviour
{

    static private BGM BGM_Instance;
    private int middle_idx;
    private float volume;
    private bool song_screen_state;

    // Start is called before the first frame update
    void Start()
    {
        // -1 matches no song index, so the first frame with a Panel always loads a clip.
        middle_idx = -1;
        volume = 0.0f;
    }

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        
        if (BGM_Instance == null) {
            BGM_Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if ((Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) && SceneManager.GetActiveScene().name == "SongSelect")
        {
            if (gameObject.GetComponent<AudioSource>().isPlaying)
            {
                gameObject.GetComponent<AudioSource>().Pause();
            }
            volume = 0;
            gameObject.GetComponent<AudioSource>().volume = 0.0f;
        }

        GameObject panel = GameObject.Find("Panel");
        if (panel != null)
        {
            song_screen_state = true;
            // Entry 2 is the second child slot in SongScroll's list, after the spare entry 0.
            int song_idx = panel.GetComponent<SongScroll>().scroll_list[2].GetComponent<SlotAnimation>().songIndex;
            if (middle_idx != song_idx)
            {
                middle_idx = song_idx;
                gameObject.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("song" + song_idx.ToString() + "_preview");
            }
            if (!gameObject.GetComponent<AudioSource>().isPlaying)
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            else if (volume<=0.5f)
            {
                // Rises by 0.005 per frame from 0 and ends near 0.505, about 101 frames after
                // playback starts.
                volume += 0.005f;
                gameObject.GetComponent<AudioSource>().volume = volume;
            }
        }
        else if (SceneManager.GetActiveScene().name == "TitleScreen" && song_screen_state) {
            song_screen_state = false;
            middle_idx = -1;
            gameObject.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("title_bgm_loop");
            gameObject.GetComponent<AudioSource>().volume = 0.5f;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
}
