/*
 * Goes back to the SongSelect scene on the frame Escape goes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DiffReturn : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("SongSelect");
        }
    }
}
