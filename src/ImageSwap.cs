/*
 * Switches this object's Image between two sprites and toggles a saved PlayerPrefs float between 0
 * and -80. At Start the sprite follows the key named in nameGameObject: a value of 0 shows image1
 * and any other value shows image2. SwapImage changes only the sprite and MusicSoundOnOff changes
 * only the saved value, and MusicSoundOnOff then posts "MixerChanged" through NotificationCenter.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageSwap : MonoBehaviour
{
    public Sprite image1;
    public Sprite image2;
    public Sprite image3;
    public string nameGameObject;

    private void Start()
    {
        InitialImage(nameGameObject);
    }

    public void InitialImage(string gameObjectName)
    {
        if (PlayerPrefs.GetFloat(gameObjectName) == 0)
        {
            GetComponent<Image>().sprite = image1;
        }
        else
        {
            GetComponent<Image>().sprite = image2;
        }
    }

    public void SwapImage()
    {
        Debug.Log("SwapingImage");
        if (GetComponent<Image>().sprite == image1)
        {
            GetComponent<Image>().sprite = image2;


        }
        else
        {
            GetComponent<Image>().sprite = image1;
        }
    }

    public void MusicSoundOnOff(string nameGameObject)
    {
        if (PlayerPrefs.GetFloat(nameGameObject) == 0)
        {

            // Any nonzero value, not only -80, switches back to 0.
            PlayerPrefs.SetFloat(nameGameObject, -80);
        }
        else
        {
            PlayerPrefs.SetFloat(nameGameObject, 0);

        }
        NotificationCenter.DefaultCenter().PostNotification(this, "MixerChanged");
    }
}
