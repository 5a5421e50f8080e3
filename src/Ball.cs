using UnityEngine;
using UnityEngine.SceneManagement;

public class Ball : MonoBehaviour
{
    public float speed = 5.0f;

    // Start is called before the first frame update
    void Start()
    {
        // Give the ball some impulse force at the start of the game so that it starts moving
        // First determine which way to start it, randomly

        // Get a random number between 0 and 1, if 0 then we wil assign -1, if 1 we wil assign 1
        float randomX = (Random.Range(0, 2) == 0) ? -1 : 1;
        // Each axis is independently plus or minus one, so the ball always leaves on one of four
        // diagonals with each component equal to speed.
        float randomY = (Random.Range(0, 2) == 0) ? -1 : 1;

        // Now give the initial impulse
        GetComponent<Rigidbody>().velocity = new Vector3(speed * randomX, speed * randomY, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Parks the ball at the origin with zero velocity.
    /// </summary>
    public void Halt()
    {
        transform.position = new Vector3(0, 0, 0);
        GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }
}
