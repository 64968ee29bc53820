/*
 * LoadNewScene replaces the current scene with the scene named "Game_base".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMyScene : MonoBehaviour
{
    public void LoadNewScene()
    {
        SceneManager.LoadScene("Game_base");
    }
}
