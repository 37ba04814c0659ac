/*
 * Drives the app through App with commands for target poses, waits and mouse presses, then checks
 * the objects Scenes built. xUnit makes a new instance for each test, so each constructor opens
 * the app afresh. A frame is one 0.02 s step, so a wait of 0.34 is 17 frames.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class CylinderTests
{
    private readonly GameObject cylinder;

    public CylinderTests()
    {
        App.Open("GoToAREnvironment");
        cylinder = App.Find("Cylinder");
    }

    [Fact]
    public void BaseTargetShowsTheCylinderInTheLastSwitchedMode()
    {
        // The sequence target shows the info panel while the base target is unseen; the base
        // target then shows the cylinder in sequence mode.
        App.Run("target SequenceTarget TRACKED");
        Assert.True(App.Find("InfoPanel").activeSelf);
        App.Run("target BaseTarget TRACKED");
        Animator animator = cylinder.GetComponent<Animator>();
        Assert.True(cylinder.activeSelf);
        Assert.True(animator.GetBool("sequence"));
        Assert.False(animator.GetBool("reverse"));
        App.Run("target BaseTarget NO_POSE");
        Assert.False(cylinder.activeSelf);
    }

    [Fact]
    public void EachSwitchClearsTheOtherAndLimitedHidesTheCylinder()
    {
        App.Run("target ReverseTarget DETECTED");
        Assert.Equal((true, false), (ARManager.instance.reverseDetected, ARManager.instance.sequenceDetected));
        App.Run("target SequenceTarget EXTENDED_TRACKED");
        Assert.Equal((false, true), (ARManager.instance.reverseDetected, ARManager.instance.sequenceDetected));
        App.Run("target ReverseTarget NO_POSE", "target ReverseTarget TRACKED");
        Assert.Equal((true, false), (ARManager.instance.reverseDetected, ARManager.instance.sequenceDetected));

        // Tracked then LIMITED: a limited pose is expected to hide the cylinder like a lost one.
        App.Run("target BaseTarget TRACKED", "target BaseTarget LIMITED");
        Assert.False(cylinder.activeSelf);
    }
}

public class GramophoneTests
{
    private readonly TextMesh digit;
    private readonly AudioSource sound;

    public GramophoneTests()
    {
        App.Open("GoToAREnvironment");
        digit = App.Find<TextMesh>("Sequence");
        sound = App.Find<AudioSource>("Sequence");
    }

    [Fact]
    public void SeeingTheTargetRunsTheSequenceAndLosingThePoseStopsIt()
    {
        // 2, 1 and 7 are the first three digits of the sequence checked in full below, one digit
        // per 0.34 s.
        Assert.Equal("gramophone", App.Sound(sound, "target GramophoneTarget TRACKED"));
        Assert.Equal("2", digit.text);
        App.Run("wait 0.34");
        Assert.Equal("1", digit.text);
        App.Run("wait 0.34");
        Assert.Equal("7", digit.text);

        // Losing the pose freezes the shown digit, stops the sound and resets the step to 0.
        App.Run("target GramophoneTarget NO_POSE", "wait 1");
        Assert.Equal("7", digit.text);
        Assert.False(sound.isPlaying);
        Assert.Equal(0, App.Find<SequenceUpdater>("Sequence").actualStep);
    }

    [Fact]
    public void NextSightingStartsAgainAndTheSequenceWrapsAfter18Digits()
    {
        // The first sighting runs a second before the pose is lost, so the next one must restart
        // at step 0 for the digits to begin with 2.
        App.Run("target GramophoneTarget TRACKED", "wait 1", "target GramophoneTarget NO_POSE");
        Assert.Equal("gramophone", App.Sound(sound, "target GramophoneTarget TRACKED"));
        string digits = digit.text;
        for (int step = 1; step < 18; step++)
        {
            App.Run("wait 0.34");
            digits += digit.text;
        }
        Assert.Equal("217394520286347165", digits);
        // After 18 digits the sequence wraps: the next step shows 2 again and replays the
        // gramophone clip.
        Assert.Equal("gramophone", App.Sound(sound, "wait 0.34"));
        Assert.Equal("2", digit.text);
    }
}

public class BlockPuzzleTests
{
    private readonly TextMesh counter;

    public BlockPuzzleTests()
    {
        App.Open("GoToAREnvironment");
        counter = App.Find<TextMesh>("MovementsCounter");
    }

    private static string At(Vector3 point) => string.Format(CultureInfo.InvariantCulture, "{0} {1}", point.x, point.y);

    // Presses the block where it is, holds for a frame, then moves the touch by (dx, dy) and lets go.
    private static void Drag(string block, float dx, float dy)
    {
        Vector3 start = App.Find(block).transform.position;
        // The 0.02 s wait is one frame, so the press and the move land in different frames.
        App.Run("mouse down " + At(start), "wait 0.02", "mouse move " + At(start + new Vector3(dx, dy, 0)), "mouse up");
    }

    [Fact]
    public void DraggingTheTargetBlockIntoTheGoalSpendsAMoveAndWins()
    {
        // TargetBlock starts at (0, 0) and the goal at (4, 0), so this one drag carries it into
        // the goal: 13 goes to 12.
        App.Run("mouse down 0 0", "wait 0.1", "mouse move 4 0", "wait 0.1", "mouse up");
        Assert.Equal("12", counter.text);
        Assert.True(App.Find("TargetBlock").transform.position.x > 1);
        Assert.True(App.Find("SuccessMessage").activeSelf);
        Assert.True(App.Find<AudioSource>("PuzzleGoal").isPlaying);
    }

    [Fact]
    public void TapSpendsNoMoveAndTheThirteenthMoveResetsEveryBlock()
    {
        App.Run("mouse down 0 2", "mouse up");
        Assert.Equal("13", counter.text);

        Drag("TargetBlock", 0, -1);
        // Moves 1 to 12 leave 13 - 12 = 1; the 13th move puts the counter and both blocks back to
        // the values Scenes gave them.
        for (int move = 2; move <= 12; move++) Drag("Block", 0, 1);
        Assert.Equal("1", counter.text);
        Assert.NotEqual(0, App.Find("TargetBlock").transform.position.y);
        Drag("Block", 0, 1);
        Assert.Equal("13", counter.text);
        Assert.Equal(new Vector3(0, 0, 0), App.Find("TargetBlock").transform.position);
        Assert.Equal(new Vector3(0, 2, 0), App.Find("Block").transform.position);
    }

    [Fact]
    public void OnlyTheBlockTaggedTargetSetsOffTheGoal()
    {
        Vector3 goal = App.Find("PuzzleGoal").transform.position;
        // Moved by hand with no touch; one frame runs a physics step, after which the untagged
        // block must not have set off the goal.
        App.Find("Block").transform.position = goal;
        App.Run("wait 0.02");
        Assert.False(App.Find("SuccessMessage").activeSelf);
        App.Find("TargetBlock").transform.position = goal;
        App.Run("wait 0.02");
        Assert.True(App.Find("SuccessMessage").activeSelf);
    }
}

public class FloatingLetterTests
{
    [Fact]
    public void TwentyLettersAtOnceThenOneEveryThreeSeconds()
    {
        App.Open();
        FloatingLetter[] letters = Object.FindObjectsOfType<FloatingLetter>();
        Assert.Equal(20, letters.Length);
        foreach (FloatingLetter letter in letters)
        {
            // Assert.Contains on strings checks a substring and Assert.Single needs exactly one
            // char, so each letter shows one of these characters.
            Assert.Contains(letter.GetComponent<TextMesh>().text, "1234567890.,(!)-*=");
            Assert.Single(letter.GetComponent<TextMesh>().text);
        }
        App.Run("wait 3");
        Assert.Equal(21, Object.FindObjectsOfType<FloatingLetter>().Length);
    }

    [Fact]
    public void LetterIsDestroyedOncePastItsFinishLine()
    {
        App.Open();
        FloatingLetter[] letters = Object.FindObjectsOfType<FloatingLetter>();
        // The way across is at least 12 units at up to 2 per second, and at most 36 at 1 or more.
        App.Run("wait 5");
        // A destroyed object converts to false; after 5 s every letter is still there, as the
        // fastest crossing takes 12 / 2 = 6 s.
        Assert.All(letters, letter => Assert.True(letter));
        App.Run("wait 32");
        // 37 s in all passes the slowest crossing of 36 / 1 = 36 s, so every letter has been
        // destroyed.
        Assert.All(letters, letter => Assert.False(letter));
    }
}
