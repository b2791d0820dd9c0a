using UnityEngine;

/// <summary>
/// The death flow: on "OnDie" it stops the run and offers a second chance, which the rewarded
/// video gives or refuses.
/// </summary>
public class DeathController : MonoBehaviour
{
    public GameObject secondChancePanel;
    /// <summary>
    /// Sits on another GameObject, so the "OnDie" notification does not reach it.
    /// </summary>
    public SceneManagement sceneManagement;

    void Start()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "OnDie");
    }

    void OnDie()
    {
        PlayerController.pc.surfing = false;
        secondChancePanel.SetActive(true);
    }

    public void SecondChance()
    {
        secondChancePanel.SetActive(false);
        // Shows again the children that the player hid when it died.
        for (int i = 0; i < PlayerController.pc.transform.childCount; i++)
        {
            PlayerController.pc.transform.GetChild(i).gameObject.SetActive(true);
        }
        PlayerController.pc.surfing = true;
    }

    public void RefuseSecondChance()
    {
        secondChancePanel.SetActive(false);
        sceneManagement.OnDie();
    }
}
