/*
 * Exercises the code-entry and hint-request scenes by typing on each keypad and checking the shown
 * text, which panels are active and which clip plays. Each test class's constructor calls App.Open
 * with its menu button, so every test begins on that scene's keypad with nothing typed. The code
 * field holds up to six digits and shows an underscore while fewer are typed. The hint page field
 * keeps only three digits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CodeInputTests
{
    /// <summary>
    /// App.Sound stops this source before each click, so a playing clip can only come from that
    /// click.
    /// </summary>
    private readonly AudioSource sound;
    private readonly Text code;

    public CodeInputTests()
    {
        App.Open("GoToCodeScreen");
        sound = App.Find<AudioSource>("InputCodeManager");
        code = App.Find<Text>("CodeText");
    }

    [Fact]
    public void RightCodeShowsItsMessageAndHidesTheKeypad()
    {
        // A stray digit is typed and cancelled first, which shows that Cancel leaves only the
        // underscore placeholder.
        App.Type("9");
        App.Run("click PressCancel");
        Assert.Equal("_", code.text);
        App.Type("12345");
        Assert.Equal("12345_", code.text);
        // The sixth digit takes the underscore's place, so a full code shows no placeholder.
        App.Type("6");
        Assert.Equal("123456", code.text);

        // A recognised code plays right_code, and the message ends with the number as typed.
        Assert.Equal("right_code", App.Sound(sound, "click PressOk"));
        Assert.Equal("Mensaje del código 123456", App.Find<Text>("OutputText").text);
        Assert.False(App.Find("InputPanel").activeSelf);
        Assert.True(App.Find("MessagePanel").activeSelf);
        App.Run("click PressHome");
        Assert.Equal("Main Menu", App.Scene);
    }

    [Fact]
    public void SeventhDigitIsIgnoredAndLeadingZerosAreDropped()
    {
        // The seventh click adds nothing, so the field stays at six digits.
        App.Type("1234567");
        Assert.Equal("123456", code.text);
        App.Run("click PressCancel");
        App.Type("018337");
        App.Run("click PressOk");
        // The message shows 18337, not 018337, so the entry is read as a number and the leading
        // zero is lost.
        Assert.Equal("Mensaje del código 18337", App.Find<Text>("OutputText").text);
    }

    [Fact]
    public void WrongCodeAndEmptyEntryPlayTheWrongSoundAndClear()
    {
        App.Type("9");
        // A lone unknown digit is rejected and the field is cleared, but the keypad stays up for
        // another try.
        Assert.Equal("wrong_code", App.Sound(sound, "click PressOk"));
        Assert.Equal("_", code.text);
        Assert.True(App.Find("InputPanel").activeSelf);
        // OK on the now empty field also plays wrong_code, and the next digit starts a fresh
        // entry.
        Assert.Equal("wrong_code", App.Sound(sound, "click PressOk"));
        App.Type("7");
        Assert.Equal("7_", code.text);
    }

    [Theory]
    [InlineData("312044", "enigma_8")]
    [InlineData("440213", "enigma_8_corrected")]
    public void EnigmaCodesPlayTheirOwnClips(string number, string clip)
    {
        // These two codes play their own clips instead of right_code but still show the usual
        // message.
        App.Type(number);
        Assert.Equal(clip, App.Sound(sound, "click PressOk"));
        Assert.Equal("Mensaje del código " + number, App.Find<Text>("OutputText").text);
    }
}

public class HintRequestTests
{
    public HintRequestTests() => App.Open("GoToHintScreen");

    private static bool Shown(string name) => App.Find(name).activeSelf;

    [Fact]
    public void KnownPageStepsThroughItsFiveHints()
    {
        // Only three digits fit, so the 7 is dropped and page 156 is requested.
        App.Type("1567");
        Assert.Equal("156", App.Find<Text>("PageText").text);
        App.Run("click PressOk");
        Text output = App.Find<Text>("OutputText");
        Assert.Equal("Página 156, pista 1 de 5", output.text);
        // While more hints remain, the left and right buttons show. On the last hint only the
        // center button does.
        Assert.True(Shown("LeftButton") && Shown("RightButton") && !Shown("CenterButton"));
        for (int hint = 2; hint <= 5; hint++)
        {
            App.Run("click PressMoreHint");
            Assert.Equal("Página 156, pista " + hint + " de 5", output.text);
        }
        Assert.True(!Shown("LeftButton") && !Shown("RightButton") && Shown("CenterButton"));

        // PressNoHint sets the manager's page and hint counter back to zero, clears the page field
        // and returns to the keypad.
        App.Run("click PressNoHint");
        HintRequestManager manager = App.Find<HintRequestManager>("HintRequestManager");
        Assert.Equal((0, 0), (manager.hintPageNumber, manager.nextHint));
        Assert.Equal("_", App.Find<Text>("PageText").text);
        Assert.True(Shown("InputPanel") && !Shown("MessagePanel"));
        App.Run("click PressHome");
        Assert.Equal("Main Menu", App.Scene);
    }

    [Fact]
    public void UnknownPageShowsTheNoHintsMessage()
    {
        // Page 157 has no hints, so the wrong sound plays and only the center button is offered,
        // as on a last hint.
        App.Type("157");
        Assert.Equal("wrong_code", App.Sound(App.Find<AudioSource>("HintRequestManager"), "click PressOk"));
        Assert.Equal("No hay pistas para esta página", App.Find<Text>("OutputText").text);
        Assert.True(!Shown("LeftButton") && !Shown("RightButton") && Shown("CenterButton"));
    }
}
