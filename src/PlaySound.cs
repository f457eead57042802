/*
 * Plays game sounds through the audioSource of the object it sits on. Each method assigns its clip
 * to that single source and then calls Play, so each request replaces whatever clip the source
 * held before. The clips themselves are set on the component.
 */
using FalcoEngine;

public class PlaySound : MonoBehaviour
{
    public AudioClip WinSound;
    public AudioClip ClickSound;
    public AudioClip CubeClickSound;
    public AudioClip CubeWasPlacedSound;
    public AudioClip JumpSound;
    public AudioClip DieSound;
    void Start()
    {

    }



    public void PlayWinSound()
    {
        audioSource.audioClip = WinSound;
        audioSource.Play();
    }
    public void PlayClickSound()
    {
        audioSource.audioClip = ClickSound;
        audioSource.Play();
    }
    public void PlayCubeClickSound()
    {
        audioSource.audioClip = CubeClickSound;
        audioSource.Play();
    }
    public void PlayCubeWasPlacedSound()
    {
        audioSource.audioClip = CubeWasPlacedSound;
        audioSource.Play();
    }
    public void PlayJumpSound()
    {
        audioSource.audioClip = JumpSound;
        audioSource.Play();
    }
    public void PlayDieSound()
    {
        audioSource.audioClip = DieSound;
        audioSource.Play();
    }
}
