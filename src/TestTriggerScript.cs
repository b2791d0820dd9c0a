using UnityEngine;

public class TestTriggerScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only objects tagged "Obstacle" are affected. The obstacle's first child must have a
    /// SpriteRenderer.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Obstacle"))
        {
            other.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 255);
            // The one-second delay keeps the obstacle in the scene briefly before it is removed.
            Destroy(other.gameObject, 1f);
        }
    }
}
