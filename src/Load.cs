/*
 * Loading replaces the current scene with the scene named "Game_base".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Load : MonoBehaviour
{
    public void Loading()
    {
        SceneManager.LoadScene("Game_base");
    }
}
