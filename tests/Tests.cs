/*
 * Checks the game through Host, one scene per check. Play reloads the scene, runs each line and
 * returns the last line's output, and Sees asserts that this output contains the expected text.
 * Some tests then call Host.Run again, which continues the same scene. xUnit runs the tests of one
 * class one after another, which matters because all the engine state they share is static.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Tests
{
    private static string Play(params string[] lines)
    {
        Host.Load();
        // ToList forces every line to run. LINQ can compute Last on a projected array by mapping
        // only its final element.
        return lines.Select(Host.Run).ToList().Last();
    }

    /// <summary>
    /// A substring match. A trailing "\n" in the expected text marks the end of the panels list.
    /// </summary>
    private static void Sees(string expected, params string[] lines) => Assert.Contains(expected, Play(lines));

    [Fact]
    public void StartIsFrozenUntilPlay()
    {
        // An empty line matches no command and only prints the report.
        Sees("time 0, panels: PlayPanel\n", "");
        Sees("time 1, panels: \n", "click Play");
    }

    [Fact]
    public void SteeringWaitsForThrustAndThrustFollowsTheTurn()
    {
        Sees("angle 0.00", "click Play", "frames 5 A", "frames 3 D");
        Sees("ship (0.04, 1.56, 0.00) angle -90.00, nitro False", "click Play", "frames 3 Space", "frames 10 D", "frames 1 Space", "frames 1");
        // Continues the scene left by the previous Sees, so the angle goes from -90.00 to 90.00.
        Assert.Contains("angle 90.00", Host.Run("frames 20 A"));
    }

    [Fact]
    public void CameraKeepsItsOffset()
    {
        Sees("nitro True, camera (0.00, 0.24, -10.00)", "click Play", "frames 4 Space");
    }

    [Fact]
    public void EachPlanetOpensItsOwnPanel()
    {
        foreach (string planet in Host.planetNames)
        {
            // Play reloads the scene on each pass, so panels opened by earlier planets are gone.
            Sees($"time 0, panels: {planet}Panel\n", "click Play", "hit " + planet);
        }
    }

    [Fact]
    public void CrashesReloadTheScene()
    {
        foreach (string crash in new[] { "TheSun", "Asteroid", "Edge" })
        {
            Sees("time 0, panels: PlayPanel\nship (0.00, 0.00, 0.00)", "click Play", "frames 3 Space", "hit " + crash);
        }
        // Neither side is the ship here, and the game is expected to keep running without a
        // reload.
        Sees("time 1, panels: \n", "click Play", "hit Edge Asteroid");
    }

    [Fact]
    public void EscapeMenuPausesAndResumes()
    {
        Sees("time 1, panels: \n", "click Play", "frames 1 Escape", "click Continue");
        Sees("time 0, panels: Menu, InfoPage\n", "click Play", "frames 1 Escape", "click Info");
        // These runs continue the scene of the Sees above, step by step.
        Assert.Contains("time 1, panels: \n", Host.Run("click Back"));
        Assert.Contains("time 0, panels: Menu, MainPage\n", Host.Run("frames 1 Escape"));
    }

    [Fact]
    public void PauseButtonFreezesAndColours()
    {
        Sees("time 0, ", "click Play", "click Pause");
        // An empty line only reprints the report, which now shows the pause button's pressed
        // colour.
        Assert.Contains("Pause RGB(0.04155326, 0.7568628, 0.2771846)", Host.Run(""));
    }

    [Fact]
    public void QuizAnswersColourAndTheRightOneResumes()
    {
        Sees("Wrong " + Color.red, "hit Venus", "type Answer Sju", "click Next", "click Wrong");
        Assert.Contains("time 1, panels: PlayPanel\n", Host.Run("click Right"));
        Assert.Contains("Right " + Color.green, Host.Run(""));
    }

    [Fact]
    public void WrittenAnswerIsShownAndNeededForNext()
    {
        // Text printed during a command comes before its report.
        Sees("Not answered\ntime 0, panels: PlayPanel, VenusPanel\n", "hit Venus", "click Next");
        Sees("time 0, panels: PlayPanel, VenusQuiz\n", "hit Venus", "type Answer Sju", "click Show", "click Next");
        Assert.Contains("ShownAnswer 'Sju'", Host.Run(""));
    }

    [Fact]
    public void WeightOnJupiterAndTheMoon()
    {
        Sees("Har inte skrivit sin vikt!", "hit Jupiter", "click Jupiter");
        // "type Kg" with no text clears the field. The results expected are still the ones from
        // 70.
        Sees("OnJupiter '184.8' OnMoon '11.9'", "hit Jupiter", "type Kg 70", "click Jupiter", "click Moon", "type Kg", "click Jupiter", "click Moon");
    }

    [Fact]
    public void VideoPausesAndContinues()
    {
        Sees("Video playing True", "frames 1 Escape", "click Info", "click PlayVideo");
        Assert.Contains("Video playing False", Host.Run("click PauseVideo"));
    }

    [Fact]
    public void AssignmentLinkOpensItsAddress()
    {
        Sees("OpenURL https://example.org/assignment", "frames 1 Escape", "click Assignment");
    }

    [Fact]
    public void QuitLogsAndQuits()
    {
        Sees("I Quit", "frames 1 Escape", "click Quit");
        // Load does not reset this flag.
        Assert.True(Application.quit);
    }
}
