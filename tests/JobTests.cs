/*
 * Drives the menus and the board through Host, checking which scene each button loads and what the
 * board draws. Every test loads a scene before building it, because Host.Play keeps stepping only
 * while the loaded scene name matches the board. Shown turns the board's one-letter-per-step
 * output into a colour sequence, and Pixel turns a colour into a click point.
 */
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

    // The colours the board played back after its pause, one flash each.
    static string Shown(string drawn) =>
        string.Concat(drawn.TrimEnd('.').Split("..........").Last().Split('.').Where(run => run != "").Select(run => run[0]));

    /// <summary>
    /// On the 100 by 100 pixel stub screen, whose middle is (50, 50), red maps to (30, 70), green
    /// to (70, 70), yellow to (30, 30) and blue to (70, 30).
    /// </summary>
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
            // (50, 70) lies on the vertical axis at world x 0, so the board must draw only rests.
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
        // The click at (5, 5) hides the prompt, as the next assert checks, and drawn then holds
        // the first playback.
        string drawn = Host.Play(board, new Vector3(5, 5, 0));
        Assert.False(game.text.enabled);

        // Rounds go on until one repeats a colour in a row, which must show as two flashes.
        string round = "";
        for (int rounds = 1; !"RGYB".Any(colour => round.Contains($"{colour}{colour}")); rounds++)
        {
            // Shown cuts drawn at runs of ten rests, so the pause before playback must be longer
            // than any gap between flashes.
            round = Shown(drawn);
            Assert.Equal(rounds, round.Length);
            Assert.Matches("^\\.+$", Host.Play(board, new Vector3(95, 95, 0)));
            foreach (char colour in round) drawn = Host.Play(board, Pixel(colour));
            Assert.Equal("Score: " + rounds, game.score.text);
        }

        Host.Play(board, Pixel("RGYB".First(colour => colour != round[0])));
        Assert.Equal("Lose", Application.loadedLevelName);
    }
}
