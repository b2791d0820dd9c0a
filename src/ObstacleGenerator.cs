/*
 * Acts as a trigger along the player's path. When the Player enters, it clones itself genOffset
 * units along Y for the next section, scatters randomly chosen obstacle prefabs near the player,
 * and then destroys itself. The saved "Difficulty" sets the range for the obstacle count. Each
 * position is drawn again until its sprite rectangle overlaps none of the obstacles placed
 * earlier.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleGenerator : MonoBehaviour
{
    public GameObject[] obstacles = new GameObject[3];
    private GameObject player;
    private GameObject obstacle;
    private Sprite sprite;

    private float minX = -5.6f;
    private float maxX = 5.6f;
    public float genOffset = -25f;    //Offset for the position of the generator

    public int minAmountOfObstacles;
    public int maxAmountOfObstacles;

    public int difficulty1;
    public int difficulty2;
    public int difficulty3;

    private bool spawned = false;
    public float offset;
    private int actualAmount;
    private List<Rect> rects = new List<Rect>();
    private Rect obstacleRect;


    private void InstantiateObstacles()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        CalculateActualAmount(PlayerPrefs.GetFloat("Difficulty"));
        Rect[] copyObstaculos = new Rect[actualAmount];

        for (int i = 0; i < actualAmount; i++)
        {
            //Always choosing one of the obstacles
            obstacle = obstacles[Random.Range(0, obstacles.Length)];
            Debug.Log(obstacle.name);
            float x, y;
            bool itsOk = true;

            x = Random.Range(minX, maxX);
            // y lies between offset and twice offset beyond the player's local y. For example,
            // with the player at 0 and offset 10, y falls between 10 and 20.
            y = Random.Range(player.transform.localPosition.y + offset, player.transform.localPosition.y + 2 * offset);
            Vector3 position = new Vector3(x, y, 0);


            sprite = obstacle.gameObject.GetComponent<SpriteRenderer>().sprite;



            obstacleRect.center = new Vector2(position.x, position.y);
            obstacleRect.size = new Vector2(sprite.bounds.size.x, sprite.bounds.size.y);

            // The rect is stored before the overlap check, and a rejected rect is overwritten on
            // the retry of the same index.
            copyObstaculos[i] = obstacleRect;
            for (int j = 0; j < i; j++)
            {
                if (obstacleRect.Overlaps(copyObstaculos[j]))
                {
                    itsOk = false;
                    Debug.Log("Overlapping");
                }


            }

            if (itsOk)
            {
                Debug.Log("Instantiating");
                Instantiate(obstacle.transform, position, Quaternion.identity);
            }
            else
            {
                Debug.Log("Has not been able to instantiate");
                // Decrementing i retries the same slot with new random values, so the loop runs
                // until actualAmount obstacles are placed without overlapping.
                i--;
            }


        }
        Debug.Log("Destroying" + gameObject.name);
        // This generator is removed after its one use, and its clone handles the next section.
        Destroy(gameObject);

    }


    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && !spawned)
        {
            Debug.Log("Instanciated");
            Vector3 position = new Vector3(transform.position.x, transform.position.y + genOffset, transform.position.z);

            // The clone copies spawned while it is still false, and only this instance sets the
            // flag, so each clone fires once on its own trigger.
            Instantiate(transform, position, Quaternion.identity);
            spawned = true;

            InstantiateObstacles();
        }
    }

    private void CalculateActualAmount(float difficulty)
    {
        if (difficulty == 1)
        {
            minAmountOfObstacles = difficulty1;
            maxAmountOfObstacles = difficulty1 + 4;
        }
        else if (difficulty == 2)
        {
            minAmountOfObstacles = difficulty2;
            maxAmountOfObstacles = difficulty2 + 4;
        }
        else if (difficulty == 3)
        {
            minAmountOfObstacles = difficulty3;
            maxAmountOfObstacles = difficulty3 + 4;
        }
        // The integer Random.Range excludes its maximum, so difficulty1 = 3 gives 3 to 6
        // obstacles. A difficulty other than 1 to 3 keeps the previous min and max values.
        actualAmount = Random.Range(minAmountOfObstacles, maxAmountOfObstacles);
    }


}
