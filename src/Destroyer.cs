/*
 * Logs this object's name and destroys it once no camera renders it.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{

    private void OnBecameInvisible()
    {
        Debug.Log("Destroying: " + gameObject.name);
        Destroy(gameObject);

    }
}
