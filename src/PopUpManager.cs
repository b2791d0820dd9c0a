using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows short texts over the menus. Each one is removed a second after it appears.
/// </summary>
public class PopUpManager : MonoBehaviour
{
    public static PopUpManager pop;
    public GameObject popUpTextPrefab;

    private void Awake()
    {
        if (pop == null)
            pop = this;
        else if (pop != this)
            Destroy(gameObject);
    }

    public void IntatiateUIPopUpText(Vector2 position, Color color, string text)
    {
        GameObject popUp = Instantiate(popUpTextPrefab, transform);
        popUp.transform.position = position;
        Text popUpText = popUp.GetComponent<Text>();
        popUpText.text = text;
        popUpText.color = color;
        Destroy(popUp, 1f);
    }
}
