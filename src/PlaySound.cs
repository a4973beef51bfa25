using UnityEngine;

/// <summary>
/// Plays the game's sounds. Effects and the engine loops follow MyAudioSettings.soundEffects, the
/// background music follows MyAudioSettings.background (1 on, 0 off).
/// </summary>
public class PlaySound : MonoBehaviour
{
    public static PlaySound instance;

    public AudioSource buttonSound, followRouteSound, increaseSpeedSound, failedSound;
    public AudioSource completeSound, welldoneSound, starSound, passThroughSound;
    public AudioSource planeSound, flySound, bgMusic;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        BgMusicCheck();
        PlaneSoundCheck();
        flySoundCheck();
    }

    void PlayEffect(AudioSource sound)
    {
        if (MyAudioSettings.soundEffects == 1)
        {
            sound.Play();
        }
    }

    public void PlayButtonSound() { PlayEffect(buttonSound); }
    public void PlayFollowRouteSound() { PlayEffect(followRouteSound); }
    public void PlayIncreaseSpeedSound() { PlayEffect(increaseSpeedSound); }
    public void PlayFailedSound() { PlayEffect(failedSound); }
    public void PlayCompleteSound() { PlayEffect(completeSound); }
    public void PlayWelldoneSound() { PlayEffect(welldoneSound); }
    public void PlayStarSound() { PlayEffect(starSound); }
    public void PlayPassThroughSound() { PlayEffect(passThroughSound); }

    /// <summary>
    /// A loop plays on (a paused one goes on) while its setting is 1 and stops when it is 0.
    /// </summary>
    void CheckLoop(AudioSource loop, int setting)
    {
        if (setting == 1)
        {
            if (!loop.isPlaying)
            {
                loop.Play();
            }
        }
        else
        {
            loop.Stop();
        }
    }

    public void PlaneSoundCheck() { CheckLoop(planeSound, MyAudioSettings.soundEffects); }
    public void flySoundCheck() { CheckLoop(flySound, MyAudioSettings.soundEffects); }
    public void BgMusicCheck() { CheckLoop(bgMusic, MyAudioSettings.background); }

    public void flySound_Pause()
    {
        flySound.Pause();
    }
}
