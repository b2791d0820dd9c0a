/*
 * Declares an empty MonoBehaviour component that holds no fields or methods.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdmobManager : MonoBehaviour
{
}
