using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that its tests, which share Input and Application, never run in parallel.
public class JobTests
{
    static string Press(string scene, string choice)
    {
        Application.LoadLevel(scene);
        Host.Choose(Host.Build(scene), choice);
        return Application.loadedLevelName;
    }

    // The colours of the last round played back, each held for 16 physics steps.
    static string Shown(string drawn, int round)
    {
        string played = drawn.TrimEnd('.');
        return string.Concat(played.Substring(played.Length - 16 * round).Where((letter, step) => step % 16 == 0));
    }

    static Vector3 Pixel(char colour) => new Vector3("RY".Contains(colour) ? 30 : 70, "RG".Contains(colour) ? 70 : 30, 0);

    [Fact]
    public void StartMenuOpensBoardAndRules()
    {
        Assert.Equal("SimonSays", Press("Start", "1"));
        Assert.Equal("Rules", Press("Start", "2"));
    }

    [Fact]
    public void RulesBackReturnsToStart() => Assert.Equal("Start", Press("Rules", "1"));

    [Fact]
    public void LoseTriesAgainOrGoesBack()
    {
        Assert.Equal("SimonSays", Press("Lose", "1"));
        Assert.Equal("Start", Press("Lose", "2"));
    }

    [Fact]
    public void EachQuadrantFlashesItsColourAndAClickOnAnAxisNone()
    {
        foreach (char colour in "RGYB")
        {
            Application.LoadLevel("SimonSays");
            GameObject board = Host.Build("SimonSays");
            Host.Play(board, new Vector3(5, 5, 0));
            Assert.Matches("^\\.+$", Host.Play(board, new Vector3(50, 70, 0)));
            Assert.Equal(colour, Host.Play(board, Pixel(colour))[0]);
        }
    }

    [Fact]
    public void GameScoresRoundsIgnoresClicksOffBoardAndLosesOnWrongColour()
    {
        Application.LoadLevel("SimonSays");
        GameObject board = Host.Build("SimonSays");
        GameController game = board.GetComponent<GameController>();
        string drawn = Host.Play(board, new Vector3(5, 5, 0));
        Assert.False(game.text.enabled);

        foreach (char colour in Shown(drawn, 1)) drawn = Host.Play(board, Pixel(colour));
        Assert.Equal("Score: 1", game.score.text);

        string round = Shown(drawn, 2);
        Assert.Matches("^\\.+$", Host.Play(board, new Vector3(95, 95, 0)));
        foreach (char colour in round) drawn = Host.Play(board, Pixel(colour));
        Assert.Equal("Score: 2", game.score.text);

        Host.Play(board, Pixel("RGYB".First(colour => colour != Shown(drawn, 3)[0])));
        Assert.Equal("Lose", Application.loadedLevelName);
    }
}
