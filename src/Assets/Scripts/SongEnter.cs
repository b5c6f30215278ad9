/*
 * Moves on to the DifficultySelect scene on the frame Return goes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SongEnter : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene("DifficultySelect");
        }
    }
}
