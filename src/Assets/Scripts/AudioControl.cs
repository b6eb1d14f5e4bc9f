using UnityEngine;

[System.Serializable]
public class AudioControl : MonoBehaviour
{
    //sound effects, set in the inspector
    public AudioSource buttonClickSFX;
    public AudioSource countdownSFX;
    public AudioSource beepSFX;
    public AudioSource fireSFX;
    public AudioSource buzzerSFX;
    public AudioSource whistleSFX;
    public AudioSource coinSFX;
    public AudioSource manyCoinsSFX;

    //music
    public AudioSource streakMusic;
    public AudioSource timedMusic;

    //timed music in place of the streak music
    public virtual void playTimedMusic()
    {
        streakMusic.Stop();
        timedMusic.Play();
    }

    public virtual void stopTimedMusic()
    {
        timedMusic.Stop();
        streakMusic.Play();
    }
}
