/*
 * Plays the click sound through a source captured in Start, only while Settings.Sound is on.
 */
using UnityEngine;

public class ClickAudio : MonoBehaviour
{
    static AudioSource mSource;

    void Start() => mSource = GetComponent<AudioSource>();

    public static void OnClick()
    {
        if (mSource != null && Settings.Sound)
            mSource.Play();
    }
}
