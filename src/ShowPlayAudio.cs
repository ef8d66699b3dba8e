/*
 * Plays soundType through AudioManager every time the object is enabled, passing isLoop along.
 */
using UnityEngine;

public class ShowPlayAudio : MonoBehaviour
{
    public AudioSoundType soundType;
    public bool isLoop;

    void OnEnable()
    {
       AudioManager.Instance.PlayTempSound(soundType, 0, isLoop,false);
    }
}
