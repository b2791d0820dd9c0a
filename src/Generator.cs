using UnityEngine;

/// <summary>
/// This class only holds fields and has no behaviour of its own.
/// </summary>
public class Generator : MonoBehaviour
{
    public GameObject generator;   //It is this same
    public float offset = -25f;    //Offset for the position of the generator
    private bool spawned = false;

}
