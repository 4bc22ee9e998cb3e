/*
 * Sets the mixer's exposed "musicVol" and "sfxVol" parameters from the values passed in, one
 * method for each.
 */
using UnityEngine;
using UnityEngine.Audio;

public class SetAudioLevels : MonoBehaviour
{
    public AudioMixer mainMixer;
	
    public void SetMusicLevel(float musicLvl)
    {
        mainMixer.SetFloat("musicVol", musicLvl);
    }

    public void SetSfxLevel(float sfxLevel)
    {
        mainMixer.SetFloat("sfxVol", sfxLevel);
    }
}
