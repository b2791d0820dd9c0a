/*
 * Shows one of three background objects and sets the matching sprite on this object's Image, based
 * on the saved PlayerPrefs float "Background". A value of 0 shows day, 1 shows dawn and any other
 * value shows night. Start reads the saved value once. ChangeDayNight moves through the cycle 0,
 * 1, 2 and back to 0, and saves each new value so the next load shows the same background.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayNightController : MonoBehaviour
{
    public GameObject day;
    public GameObject dawn;
    public GameObject night;

    private Image im;
    public Sprite daySpr;
    public Sprite dawnSpr;
    public Sprite nightSpr;
    // Start is called before the first frame update
    void Start()
    {
        // The Image has to be fetched before ReadDayNight, because ReadDayNight assigns its
        // sprite.
        im = GetComponent<Image>();
        ReadDayNight();
    }

    private void ReadDayNight()
    {
        if (PlayerPrefs.GetFloat("Background") == 0)
        {
            day.SetActive(true);
            dawn.gameObject.SetActive(false);
            night.gameObject.SetActive(false);
            im.sprite = daySpr;
        }
        else if (PlayerPrefs.GetFloat("Background") == 1)
        {
            day.SetActive(false);
            dawn.gameObject.SetActive(true);
            night.gameObject.SetActive(false);
            im.sprite = dawnSpr;
        }
        else
        {
            // Every value other than 0 or 1 ends up here, including 2.
            day.SetActive(false);
            dawn.gameObject.SetActive(false);
            night.gameObject.SetActive(true);
            im.sprite = nightSpr;
        }
    }

    public void ChangeDayNight()
    {
        // Only one branch runs per call because the conditions form an else-if chain, even though
        // each branch writes a new value. A saved value outside 0 to 2 matches no branch, so
        // nothing changes.
        if (PlayerPrefs.GetFloat("Background") == 0)
        {
            im.sprite = dawnSpr;
            day.gameObject.SetActive(false);
            night.gameObject.SetActive(false);
            dawn.gameObject.SetActive(true);
            PlayerPrefs.SetFloat("Background", 1);
        }
        else if (PlayerPrefs.GetFloat("Background") == 1)
        {
            im.sprite = nightSpr;
            day.gameObject.SetActive(false);
            night.gameObject.SetActive(true);
            dawn.gameObject.SetActive(false);
            PlayerPrefs.SetFloat("Background", 2);
        }
        else if (PlayerPrefs.GetFloat("Background") == 2)
        {
            im.sprite = daySpr;
            day.gameObject.SetActive(true);
            night.gameObject.SetActive(false);
            dawn.gameObject.SetActive(false);
            PlayerPrefs.SetFloat("Background", 0);
        }
    }
}
