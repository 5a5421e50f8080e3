using UnityEngine;

public class Bumper : MonoBehaviour {
    public float speed = 5.0f;
    public bool isBump1;

    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {

        if (isBump1) {
            moveBumper("Vertical", 6.5f);
        }
        else {
            moveBumper("Vertical2", 6.5f);
        }
    }

    /// <summary>
    /// The clamp only snaps back once the paddle is already past the limit, so one frame of
    /// movement can overshoot maxDistance before correction.
    /// </summary>
    void moveBumper(string inputSource, float maxDistance) {
        // Prevent going too high and too low
        if (transform.position.y > maxDistance) {
            transform.position = new Vector3(transform.position.x, maxDistance, 0);
        }
        else if (transform.position.y < -maxDistance) {
            transform.position = new Vector3(transform.position.x, -maxDistance, 0);
        }
        else {
            // Scaling by deltaTime keeps paddle speed per second independent of frame rate.
            float movement = Input.GetAxis(inputSource) * speed * Time.deltaTime;
            transform.Translate(0, movement, 0);
        }
    }
}
