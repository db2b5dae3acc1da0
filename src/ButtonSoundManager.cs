using UnityEngine;

/// <summary>
/// Plays the click of every button through the AudioSource on its object, unless SOUND is OFF.
/// </summary>
public class ButtonSoundManager : MonoBehaviour
{
    public static ButtonSoundManager _buttonSoundMannager;

    void Awake()
    {
        _buttonSoundMannager = this;
    }

    public void ButtonPlaySound()
    {
        if (PlayerPrefs.GetString("SOUND") != "OFF")
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
