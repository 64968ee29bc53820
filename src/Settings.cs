/*
 * SetVolume only writes the volume it receives to the Unity console.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public void SetVolume(float volume)
    {
        Debug.Log(volume);
    }
}
