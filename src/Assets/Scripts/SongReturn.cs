/*
 * Goes back to the TitleScreen scene on the frame Escape goes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SongReturn : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("TitleScreen");
        }
    }
}
