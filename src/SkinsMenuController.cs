/*
 * Switches between three menu panels: each Open method hides the other two panels and then shows
 * its own, leaving one visible.
 */
using UnityEngine;

public class SkinsMenuController : MonoBehaviour
{
    public GameObject panelCh;
    public GameObject panelObstcl;
    public GameObject panelBackground;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Deactivating before activating keeps the panels mutually exclusive, whichever one was open
    /// before.
    /// </summary>
    public void OpenCharacterPanel() {

        this.panelObstcl.SetActive(false);
        this.panelBackground.SetActive(false);
        this.panelCh.SetActive(true);


    }
    public void OpenObstaclePanel()
    {

        this.panelBackground.SetActive(false);
        this.panelCh.SetActive(false);
        this.panelObstcl.SetActive(true);

    }
    public void OpenBackgroundPanel()
    {

        this.panelObstcl.SetActive(false);
        this.panelCh.SetActive(false);
        this.panelBackground.SetActive(true);

    }
}
