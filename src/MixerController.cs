using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Applies the saved "Music" and "Sound" values (0 on, -80 off, in dB) to the mixer's exposed
/// parameters, at start and after each "MixerChanged".
/// </summary>
public class MixerController : MonoBehaviour
{
    public AudioMixer mixer;

    void Start()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "MixerChanged");
        MixerChanged();
    }

    void MixerChanged()
    {
        mixer.SetFloat("Music", PlayerPrefs.GetFloat("Music"));
        mixer.SetFloat("Sound", PlayerPrefs.GetFloat("Sound"));
    }
}
