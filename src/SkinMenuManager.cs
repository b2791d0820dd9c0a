/*
 * Drives a skin selection menu. The skin being browsed is stored in the "SkinChosen" PlayerPrefs
 * float and the equipped skin in "SkinSelected". MoveRight and MoveLeft step the browsed index
 * with wraparound, then call SetMenuSkin to redraw the preview. SetSkin equips the browsed skin
 * through ChangeSkin, which swaps the player's animator controller and sprite. Skin art, text and
 * availability flags come from SkinResources.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinMenuManager : MonoBehaviour
{
    public GameObject surferMiniatureSlot;
    public GameObject portraitImageSlot;
    public SkinResources skinResource;
    public Text conditionText; 
    public Text conditionProgressionText;
    /// <summary>
    /// Highlight shown only when the player's current animator controller matches the browsed
    /// skin's controller.
    /// </summary>
    public GameObject frameSelected;

    private void Awake()
    {
       
    }
    // Start is called before the first frame update
    void Start()
    {
        // Missing PlayerPrefs keys read as 0, so on first run skin 0 is both equipped and
        // previewed; the stored floats are truncated to array indices.
        ChangeSkin((int)PlayerPrefs.GetFloat("SkinSelected"));
        SetMenuSkin((int)PlayerPrefs.GetFloat("SkinChosen"));
        if (PlayerController.pc.gameObject.GetComponent<Animator>().runtimeAnimatorController.Equals(GetComponent<SkinResources>().animationControllers[(int)PlayerPrefs.GetFloat("SkinChosen")]))
        {
           
                frameSelected.SetActive(true);
            
        }
        else
        {
                frameSelected.SetActive(false);   
            
        }

        
    }

    // Update is called once per frame
    void Update()
    {

       
    }

    

    public void ChangeSurfer() { 
    
       
       
    }


    public void MoveRight() {

        // The frame is checked against the index before the step; SetMenuSkin below checks it
        // again after the index changes.
        if (PlayerController.pc.gameObject.GetComponent<Animator>().runtimeAnimatorController.Equals(GetComponent<SkinResources>().animationControllers[(int)PlayerPrefs.GetFloat("SkinChosen")]))
        {

            frameSelected.SetActive(true);

        }
        else
        {
            frameSelected.SetActive(false);

        }
        // Wraps past the end: with 6 miniatures, index 5 or higher goes back to 0, otherwise the
        // index advances by one.
        if (PlayerPrefs.GetFloat("SkinChosen") >= skinResource.miniatures.Length -1)
        {
            PlayerPrefs.SetFloat("SkinChosen", 0);
        }
        else
        {
            PlayerPrefs.SetFloat("SkinChosen", (PlayerPrefs.GetFloat("SkinChosen") + 1));
        }


        print(PlayerPrefs.GetFloat("SkinChosen"));


        SetMenuSkin((int)PlayerPrefs.GetFloat("SkinChosen"));

    
    }
    public void MoveLeft()
    {
        if (PlayerController.pc.gameObject.GetComponent<Animator>().runtimeAnimatorController.Equals(GetComponent<SkinResources>().animationControllers[(int)PlayerPrefs.GetFloat("SkinChosen")]))
        {

            frameSelected.SetActive(true);

        }
        else
        {
            frameSelected.SetActive(false);

        }
        if (PlayerPrefs.GetFloat("SkinChosen") <= 0)
        {
           
            // Wraps below zero: with 6 miniatures, index 0 moves to 5.
            PlayerPrefs.SetFloat("SkinChosen", skinResource.miniatures.Length -1);
        }
        else
        {
            PlayerPrefs.SetFloat("SkinChosen", (PlayerPrefs.GetFloat("SkinChosen") - 1));
        }


        print(PlayerPrefs.GetFloat("SkinChosen"));


        SetMenuSkin((int)PlayerPrefs.GetFloat("SkinChosen"));


    }

    public void SetSkin() { 
    
       // A false entry in locked means the skin is not available; only a true entry lets it be
       // equipped.
       if(!skinResource.locked[(int)PlayerPrefs.GetFloat("SkinChosen")])
        {
            print("You do not own this skin");
            PopUpManager.pop.IntatiateUIPopUpText(Vector2.zero, Color.white, "You don't have this skin!");

        }
        else
        {
            // Copying the browsed index into "SkinSelected" lets Start restore the equipped skin
            // in a later session.
            PlayerPrefs.SetFloat("SkinSelected", PlayerPrefs.GetFloat("SkinChosen"));
            frameSelected.SetActive(true);
            ChangeSkin((int)PlayerPrefs.GetFloat("SkinSelected"));
        }
    }
    public void ChangeSkin(int skinChosen) {

        RuntimeAnimatorController controller = skinResource.animationControllers[skinChosen];
        // The sprite is read from the SkinResources on this GameObject, while the controller comes
        // from the skinResource field.
        Sprite sprite = GetComponent<SkinResources>().miniatures[skinChosen];

        PlayerController.pc.gameObject.GetComponent<Animator>().runtimeAnimatorController = controller;
        PlayerController.pc.GetComponent<SpriteRenderer>().sprite = GetComponent<SkinResources>().miniatures[skinChosen];

        print("new controller " +controller.name + "  new Sprite " + sprite.name );

    }


    public void SetMenuSkin(int skinChosen) {
        // The frame state uses the stored "SkinChosen" index, not the skinChosen argument; the
        // callers in this class pass that same stored value.
        if (PlayerController.pc.gameObject.GetComponent<Animator>().runtimeAnimatorController.Equals(GetComponent<SkinResources>().animationControllers[(int)PlayerPrefs.GetFloat("SkinChosen")]))
        {
            frameSelected.SetActive(true);

        }
        else
        {
            frameSelected.SetActive(false);

        }
        // Unavailable skins show the locked art and turn off portrait raycasts so the portrait
        // cannot be clicked; available skins show normal art and turn raycasts back on.
        if (!skinResource.locked[skinChosen])
        {
            surferMiniatureSlot.GetComponent<Image>().sprite = skinResource.lockedMiniatures[skinChosen];
            portraitImageSlot.GetComponent<Image>().sprite = skinResource.lockedPortraits[skinChosen];
            portraitImageSlot.GetComponent<Image>().raycastTarget = false;
            conditionText.text = skinResource.conditionText[skinChosen];

            conditionProgressionText.text = skinResource.progression[skinChosen];
        }
        else
        {
            surferMiniatureSlot.GetComponent<Image>().sprite = skinResource.miniatures[skinChosen];
            portraitImageSlot.GetComponent<Image>().sprite = skinResource.portraits[skinChosen];
            conditionText.text = skinResource.conditionText[skinChosen];

            conditionProgressionText.text = skinResource.progression[skinChosen];
            portraitImageSlot.GetComponent<Image>().raycastTarget = true;
        }
    
    }
}
