/*
 * Keeps a single ConfigManager and makes sure each of thirteen PlayerPrefs keys exists, storing
 * the float 0 for any key that is missing. Awake stores the first instance in the static cm and
 * destroys the game object of any later one. Start fills in the key names before reading them, so
 * SetConfigValues has to run before ReadConfigValues.
 */
using UnityEngine;

public class ConfigManager : MonoBehaviour
{
    private string[] configParams = new string[13];
    public static ConfigManager cm;


    private void Awake()
    {
        if (cm == null)
            cm = this;
        else if (cm != this)
            Destroy(gameObject);
    }


    void SetConfigValues()
    {

        configParams[0] = "Music";
        configParams[1] = "Sound";
        configParams[2] = "Background";
        configParams[3] = "HighScore";
        configParams[4] = "Tutorial";
        configParams[5] = "Vibration";
        configParams[6] = "Difficulty";
        configParams[7] = "SkinChosen";
        configParams[8] = "TotalScore";
        configParams[9] = "TotalRuns";
        configParams[10] = "RateOurGame";
        configParams[11] = "TotalCloseTurns";
        configParams[12] = "SkinSelected";

    }

    void Start()
    {
        SetConfigValues();
        ReadConfigValues();

    }

    void ReadConfigValues()
    {

        for (int i = 0; i < configParams.Length; i++)
        {
            if (!(PlayerPrefs.HasKey(configParams[i])))
            {
                PlayerPrefs.SetFloat(configParams[i], 0);

            }

        }

    }

}
