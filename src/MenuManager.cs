/*
 * Runs the menu UI: it opens and closes panels and toggles the vibration setting. Every frame it
 * shows the pause button only while PlayerController.pc.surfing is true, and shows the day/night,
 * options and skins buttons only while surfing is false. Pause clears that flag, and Resume sets
 * it again and restores Time.timeScale to 1. On the first run, marked by a saved "Tutorial" of 0,
 * Start opens the pause panel and saves 1 so this happens only once.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public GameObject pausePanel;
    public GameObject pauseButton;
    public GameObject dayNightButton;
    public GameObject optionsButton;
    public GameObject skinsButton;



    private void Start()
    {
        //First time playing, read tutorial
        if (PlayerPrefs.GetFloat("Tutorial") == 0)
        {
            OpenPanel(pausePanel);
            PlayerPrefs.SetFloat("Tutorial", 1);
        }
    }

    public void Pause()
    {
        PlayerController.pc.surfing = false;
    }

    public void OpenPanel(GameObject go)
    {
        go.SetActive(true);
    }

    public void Resume(GameObject go)
    {
        Debug.Log("Resume!");
        go.SetActive(false);
        PlayerController.pc.surfing = true;
        Time.timeScale = 1;
    }

    public void ClosePanel(GameObject go)
    {

        go.gameObject.SetActive(false);

    }

    public void SetActiveOnSurfing(GameObject go)
    {
        if (PlayerController.pc.surfing)
        {
            go.gameObject.SetActive(true);
        }
        else
        {
            go.gameObject.SetActive(false);
        }


    }

    public void VibrationToggle()
    {

        if (PlayerPrefs.GetFloat("Vibration") == 0)
        {
            PlayerPrefs.SetFloat("Vibration", 1);
        }
        else
        {
            // Only switching the setting back to 0 makes the device vibrate.
            PlayerPrefs.SetFloat("Vibration", 0);
            Handheld.Vibrate();
        }
    }

    public void DesactivateOnSurfing(GameObject go)
    {
        if (PlayerController.pc.surfing)
        {

            go.gameObject.SetActive(false);
        }
        else
        {
            go.gameObject.SetActive(true);
        }
    }

    private void Update()
    {
        SetActiveOnSurfing(pauseButton);
        DesactivateOnSurfing(dayNightButton);
        DesactivateOnSurfing(optionsButton);
        DesactivateOnSurfing(skinsButton);
    }


    public void RateGame()
    {
        // Opens the Play Store page for this app's identifier.
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.identifier);
    }
}
