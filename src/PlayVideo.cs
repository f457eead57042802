/*
 * Shows this object's VideoPlayer output through the material's albedo map. Each time a looping
 * video ends, it replays this object's AudioSource if there is one.
 */
using FalcoEngine;

public class PlayVideo : MonoBehaviour
{
    public Material material;
    void Start()
    {
        VideoPlayer videoPlayer = GetComponent<VideoPlayer>();
        material.SetParameter("albedoMap", videoPlayer.texture);
        videoPlayer.onEnded += Player_onEnded;
    }

    void Player_onEnded(VideoPlayer sender)
    {
        if (sender.loop)
        {
            AudioSource audioSource = GetComponent<AudioSource>();
            if (audioSource != null)
            {
                audioSource.Play();
            }
        }
    }

    void Update()
    {
    }
}
