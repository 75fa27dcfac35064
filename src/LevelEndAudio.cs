/*
 * Keeps one audio object alive across scene loads, destroying later copies, and plays its clip on
 * level end when Settings.Sound is on.
 */
using UnityEngine;

public class LevelEndAudio : MonoBehaviour
{
    static GameObject mInstance = null;
    static AudioSource mSource;

    void Start()
    {
        if (mInstance == null)
        {
            mSource = GetComponent<AudioSource>();
            DontDestroyOnLoad(gameObject);
            mInstance = gameObject;
        }
        else
        {
            DestroyImmediate(gameObject);
        }
    }

    void Update()
    {
    }

    public static void OnEndLevel()
    {
        // mSource stays null until the first instance starts.
        if (mSource != null && Settings.Sound)
        {
            mSource.Play();
        }
    }
}
