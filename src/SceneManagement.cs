/*
 * OnDie clears PlayerController.pc.surfing at once, waits waitToReload seconds (0.1 by default),
 * then loads the scene at build index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagement : MonoBehaviour
{
    [SerializeField]
    private float waitToReload = .1f;
    public void OnDie()
    {
        StartCoroutine(ReloadScene());

    }

    IEnumerator ReloadScene()
    {
        PlayerController.pc.surfing = false;
        yield return new WaitForSeconds(waitToReload);
        SceneManager.LoadScene(0);
    }


}
