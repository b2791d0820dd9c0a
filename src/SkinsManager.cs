/*
 * Applies the chosen player skin by using the stored SkinChosen value as an index into the
 * SkinResources arrays on the same object.
 */
using UnityEngine;

public class SkinsManager : MonoBehaviour
{
    public GameObject player;
    private SpriteRenderer playerSR;

    public Skin[] skins = new Skin[3];

    void Awake()
    {
        playerSR = player.GetComponent<SpriteRenderer>();
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void SetSkin()
    {

        // The stored float is truncated to an int and must be a valid index into both
        // animationControllers and miniatures, or the lookup throws.
        RuntimeAnimatorController myController = GetComponent<SkinResources>().animationControllers[(int)PlayerPrefs.GetFloat("SkinChosen")];
        player.GetComponent<Animator>().runtimeAnimatorController = myController;
        player.GetComponent<SpriteRenderer>().sprite = GetComponent<SkinResources>().miniatures[(int)PlayerPrefs.GetFloat("SkinChosen")];

        print("new controller " + myController.name + "  new Sprite " + GetComponent<SkinResources>().miniatures[(int)PlayerPrefs.GetFloat("SkinChosen")].name);
    }
}
