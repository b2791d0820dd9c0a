using UnityEngine;

public class CameraController : MonoBehaviour
{

    private GameObject player;
    private float offset;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        // The offset is taken once at start, so the camera keeps this vertical gap to the player.
        offset = transform.position.y - player.transform.position.y;  // Obtenemos el valor de la posición inicial de la cámara en Y

    }

    private void LateUpdate()
    {
        // The player can be destroyed. The camera then stays where it is.
        if (player != null)
        {
            // X is fixed at 0, so the camera never follows sideways movement.
            transform.position = new Vector3(0f, player.transform.position.y + offset, transform.position.z);     // Actualizamos la posición de la cámara en función al jugador
                                                                                                                  // Actualizaremos su posición en Y para simular un scroleado infinito
        }
    }


}
