/*
 * Stores the volume given to SetVolume, starting at full volume 1, and copies it to the attached
 * AudioSource every frame.
 */
using UnityEngine;

public class VolumeValueChange : MonoBehaviour
{
    private float musicVolume = 1f;

    private AudioSource audioSrc;
    void Start()
    {
        audioSrc = GetComponent<AudioSource>();
    }

    void Update()
    {
        audioSrc.volume = musicVolume;
    }

    public void SetVolume(float vol)
    {
        musicVolume = vol;
    }
}
