/*
 * Drives a touch-controlled player that moves along its local down axis each frame once a first
 * tap starts it, while rotating about z toward one side. Each later tap flips that side, and
 * holding a touch steepens the turn. ValidateInput runs first in each Update so that taps landing
 * on UI elements are ignored. Rotation stops in a direction once the z component of the rotation
 * passes maxRotation, until the next tap clears both caps. Touching an Obstacle or Border trigger
 * hides the children, plays the death animation and sound, and posts an OnDie notification.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float movementSpeed;

    public bool movingLeft;
    public float softTurn = .5f;
    float turnStrenght = .5f;
    bool capRotationLeft;
    bool capRotationRight;
    public float maxRotation = 0.4f;
    public static PlayerController pc;
    public float hardTurnValue = 2f;
    public bool surfing;

    public bool validInput;
    AudioSource audioSource;

    public AudioClip turn;
    public AudioClip dead;
    void Awake()
    {
        // The first instance to wake becomes the shared static reference; later instances leave it
        // unchanged.
        if (pc == null)
        {
            pc = this;
        }
        else if (pc != this)
        {
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {


        ValidateInput();
        #region Inputs
        if (Input.touchCount > 0)
        {
            // The first accepted tap only starts surfing; each later one flips direction, resets
            // the turn rate to softTurn and clears both rotation caps.
            if (Input.GetTouch(0).phase == TouchPhase.Began && validInput == true)
            {
                Debug.Log("touch down");
                if (surfing)
                {
                    turnStrenght = softTurn;


                    movingLeft = !movingLeft;
                    capRotationRight = false;
                    capRotationLeft = false;

                    audioSource.clip = turn;
                    audioSource.Play();
                }
                else surfing = true;
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Stationary && validInput == true && surfing == true)
            {

                // Holding the touch raises the turn rate by hardTurnValue per second until the
                // next tap resets it, e.g. 0.5 + 2 × 0.5 s = 1.5 per frame.
                turnStrenght += hardTurnValue * (Time.deltaTime);
            }
        }



        #endregion

        #region Movement

        if (surfing)
        {
            transform.Translate(Vector3.down * Time.deltaTime * movementSpeed);
        }

        if (movingLeft && surfing == true && capRotationLeft != true)
        {
            transform.Rotate(0f, 0f, turnStrenght);
        }


        else if (!movingLeft && surfing == true && capRotationRight != true)
        {
            transform.Rotate(0f, 0f, -turnStrenght);
        }

        // This compares the quaternion's z component, not an angle, and a cap stays set until a
        // tap clears it.
        if (transform.rotation.z >= maxRotation)
        {
            capRotationLeft = true;
        }

        else if (transform.rotation.z <= -maxRotation)
        {
            capRotationRight = true;
        }
        #endregion
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log(gameObject.name);
        if (other.tag == "Obstacle" || other.tag == "Border")
        {
            
            Die();
            audioSource.clip = dead;
            audioSource.Play();
            // GetFloat returns 0 for a missing key, so the device vibrates unless the setting has
            // been stored as non-zero.
            if(PlayerPrefs.GetFloat("Vibration") == 0)
            {
                Handheld.Vibrate();
            }
        }
    }
    void Die()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        Debug.Log("Player dead");
        gameObject.GetComponent<Animator>().SetTrigger("death");
		NotificationCenter.DefaultCenter ().PostNotification (this, "OnDie");
    }
    void ValidateInput()
    {
        if(Input.touchCount > 0)
        {
            if(Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // validInput only changes when a touch begins, so it keeps that tap's result
                // through the stationary frames that follow.
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    validInput = false;
                    return;
                }
                else validInput = true;
            }
        }
    }
}
