/*
 * Plays one-shot sound effects only when StringValues.SoundEnable is set. The four methods behave
 * alike: each plays the given clip through AudioSource.PlayClipAtPoint at the given position and
 * does nothing when sound is off.
 */
using UnityEngine;

public class PlaySound {

    public void PlaySwapeSound(AudioClip clip, Vector3 position)
    {
        if (StringValues.SoundEnable)
        {
            AudioSource.PlayClipAtPoint(clip, position);
        }
    }

    public void PlayWinSound(AudioClip clip, Vector3 position)
    {
        if (StringValues.SoundEnable)
        {
            AudioSource.PlayClipAtPoint(clip, position);
        }
    }

    public void PlayWordOKSound(AudioClip clip, Vector3 position)
    {
        if (StringValues.SoundEnable)
        {
            AudioSource.PlayClipAtPoint(clip, position);
        }
    }

    public void PlayWrongSound(AudioClip clip, Vector3 position)
    {
        if (StringValues.SoundEnable)
        {
            AudioSource.PlayClipAtPoint(clip, position);
        }
    }
}
