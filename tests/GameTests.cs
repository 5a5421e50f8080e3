using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's state is static: keep all tests in this class so they run one at a time
public class GameTests {
    public GameTests() {
        // With empty input, Main builds the scene and returns before any frame. The behaviours are
        // new objects, so Start still runs for them in the first frame.
        Play("");
    }

    static void Frames(int count, params string[] keys) {
        Input.keys = keys;
        for (int i = 0; i < count; i++) {
            PlayerLoop.Frame();
        }
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    static string[] Play(string input) {
        StringWriter output = new();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Application.quitting = false;
        SceneManager.objects.Clear();
        Program.Main();
        return output.ToString().Trim().Split('\n');
    }

    [Fact]
    public void BallServesOnADiagonal() {
        Frames(1);
        Vector3 velocity = Get<Rigidbody>("Ball").velocity;
        // Only the magnitudes are compared, so the test holds whichever sign each component gets.
        Assert.Equal((5f, 5f), (Math.Abs(velocity.x), Math.Abs(velocity.y)));
    }

    [Fact]
    public void PaddlesMoveUntilNearTheEdge() {
        Frames(100, "w", "down");
        Assert.InRange(At("Bumper1").y, 6.5f, 6.61f);
        Assert.InRange(At("Bumper2").y, -6.61f, -6.5f);
    }

    [Fact]
    public void GoalRestartsTheBallAndTheOtherSideScores() {
        Frames(100);
        int goals1 = Get<Goal>("Goal1").goals, goals2 = Get<Goal>("Goal2").goals;
        Assert.Equal(1, goals1 + goals2);
        Assert.Equal($"{goals2} {goals1}", Get<TextMesh>("Score1").text + " " + Get<TextMesh>("Score2").text);
        Assert.InRange(At("Ball").x, -1, 1);
    }

    [Theory]
    [InlineData("Goal2", 9, "Player 1 Wins!")]
    [InlineData("Goal1", -9, "Player 2 Wins!")]
    public void FifthGoalWinsAndParksTheBall(string goal, float x, string message) {
        Frames(1);
        Get<Goal>(goal).goals = 4;
        // Position and velocity both become (x, 0, 0). For Goal2 the ball moves 0.18 per frame
        // from x = 9 and overlaps the goal once it is within 0.75 of x = 10, which happens by the
        // second frame. That is well inside the ten frames.
        GameObject.Find("Ball").transform.position = Get<Rigidbody>("Ball").velocity = new Vector3(x, 0, 0);
        Frames(10);
        Assert.Equal(message, Get<TextMesh>("Winner").text);
        Assert.Equal((0f, 0f), (At("Ball").x, Get<Rigidbody>("Ball").velocity.x));
    }

    [Fact]
    public void RestartBringsBackTheStartValues() {
        string[] lines = Play(new string('\n', 1000) + "r\n\n");
        Assert.Contains("Wins!", lines[999]);
        Assert.EndsWith("Score1(0.00,0.00)=0 Score2(0.00,0.00)=0 Winner(0.00,0.00)=", lines[1001]);
    }

    [Fact]
    public void EscapeQuits() {
        // The "escape" frame prints its line, and the loop ends before "w" is read.
        Assert.Single(Play("escape\nw\n"));
    }
}
