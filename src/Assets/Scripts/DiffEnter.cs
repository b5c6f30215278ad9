/*
 * Loads the Gameplay scene on the frame the Return key goes down.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DiffEnter : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene("Gameplay");
        }
    }
}
