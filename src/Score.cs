using UnityEngine;

public class Score : MonoBehaviour {
    public bool isGoal1;

    // Start is called before the first frame update
    void Start() {
        //set the score to zero
        GetComponent<TextMesh>().text = "0";
    }

    // Update is called once per frame
    void Update() {
        //this is the 3d object the text component is attached to
        GameObject goalObject;
        // A score shows the opposite goal's count, because a ball entering Goal2 is a point for
        // the side this flag marks.
        if (isGoal1) {
            goalObject = GameObject.Find("Goal2");
        }
        else {
            goalObject = GameObject.Find("Goal1");
        }
        Goal goal = goalObject.GetComponent<Goal>();
        // Polling every frame keeps the text in step without Goal having to notify it.
        GetComponent<TextMesh>().text = goal.goals.ToString();
    }
}
