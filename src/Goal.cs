using UnityEngine;
using UnityEngine.SceneManagement;

public class Goal : MonoBehaviour {
    public bool isGoal1;
    public int goals;
    public int goalsToWin;

    // Start is called before the first frame update
    void Start() {
        //set the initial starting values
        goalsToWin = 5;
        goals = 0;
    }

    // Update is called once per frame
    void Update() {
        //retart on r
        if (Input.GetKeyDown(KeyCode.R)) {
            // Reloading the scene rebuilds every object, so goal counts, scores and the winner
            // text return to their start values.
            SceneManager.LoadScene("SampleScene");
        }

        // Quit (only works in the exe not in the game window) on escape
        if (Input.GetKeyDown(KeyCode.Escape)) {
            Application.Quit();
        }

    }

    private void OnCollisionEnter(Collision collision) {
        // Only objects tagged "ball" count; paddles or other colliders touching the goal are
        // ignored.
        if (collision.collider.tag == "ball") {
            goals++;
            Ball ball = collision.collider.GetComponent<Ball>();
            // The count is incremented before this check, so with goalsToWin at five the fifth hit
            // ends the game.
            if (goals >= goalsToWin) {
                //end the game
                if (isGoal1) {
                    endGame(ball, "Player 1 Wins!");
                }
                else {
                    endGame(ball, "Player 2 Wins!");
                }
            }
            else {
                // reset the ball as if no one scored
                float randomX = (Random.Range(0, 2) == 0) ? -1 : 1;
                float randomY = (Random.Range(0, 2) == 0) ? -1 : 1;

                ball.transform.position = new Vector3(0, 0, 0);
                ball.GetComponent<Rigidbody>().velocity = new Vector3(ball.speed * randomX, ball.speed * randomY, 0);
            }
        }
    }

    static void endGame(Ball ball, string winningMessage) {
        GameObject.Find("Winner").GetComponent<TextMesh>().text = winningMessage;
        //Stop the ball by freezing it in position
        ball.Halt();
    }
}
