/*
 * Holds parallel per-skin arrays of art, animator controllers, condition and progress text, and
 * availability flags, and unlocks skins from PlayerPrefs statistics. Awake and every Update re-run
 * the threshold checks, and Update also rebuilds the progress strings, so progression and locked
 * need indices 0 to 5.
 */
using UnityEngine;

public class SkinResources : MonoBehaviour
{
    public Sprite[] portraits;
    public Sprite[] lockedPortraits;
    public Sprite[] miniatures;
    public Sprite[] lockedMiniatures;
    public RuntimeAnimatorController[] animationControllers;
    public string[] conditionText;
    public string[] progression;

    /// <summary>
    /// True means the skin is available; this class only ever sets entries to true and never clears
    /// them.
    /// </summary>
    public bool[] locked;

    private void Awake()
    {
        UpdateSkinLocks();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Skin 0 has no unlock condition and is made available unconditionally.
        locked[0] = true;
        
    }

    // Update is called once per frame
    void Update()
    {
       
        progression[0] = string.Empty;
        // Entries 1 and 4 both show HighScore, measured against the 500 and 2500 thresholds in
        // UpdateSkinLocks.
        progression[1] = "Actual Highscore: " + PlayerPrefs.GetFloat("HighScore").ToString();
        progression[2] = "(" + PlayerPrefs.GetFloat("TotalRuns").ToString() + "/50)";
        progression[3] = "(" + PlayerPrefs.GetFloat("TotalCloseTurns").ToString() + "/800)";
        progression[4] = "Actual Highscore: " + PlayerPrefs.GetFloat("HighScore").ToString();
        progression[5] = "(" + PlayerPrefs.GetFloat("TotalCloseTurns").ToString() + "/1600)";

        UpdateSkinLocks();
    }

    

    /// <summary>
    /// Each check is independent: a HighScore of 2600 sets both locked[1] and locked[4].
    /// </summary>
    private void UpdateSkinLocks() {
        if (PlayerPrefs.GetFloat("HighScore") >= 500)
        {
            locked[1] = true;
        }
        if (PlayerPrefs.GetFloat("TotalRuns") >= 50)
        {
            locked[2] = true;
        }
        if (PlayerPrefs.GetFloat("TotalCloseTurns") >= 800)
        {
            locked[3] = true;
        }
        if (PlayerPrefs.GetFloat("HighScore") >= 2500 )
        {
            locked[4] = true;
        }
        if (PlayerPrefs.GetFloat("TotalCloseTurns") >= 1600)
        {
            locked[5] = true;
        }


    }


}
