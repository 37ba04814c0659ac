/*
 * Checks the main menu. Info hides the menu panel and shows the info panel with its cancel button,
 * and closing it undoes this. Each scene button plays menu_button and loads its own scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void InfoSwapsThePanelsAndEachButtonPlaysTheSoundAndOpensItsScene()
    {
        App.Open();
        AudioSource sound = App.Find<AudioSource>("MenuManager");
        Assert.Equal("menu_button", App.Sound(sound, "click ShowInfo"));
        Assert.False(App.Find("MainMenuPanel").activeSelf);
        Assert.True(App.Find("InfoPanel").activeSelf && App.Find("CancelButton").activeSelf);
        Assert.Equal("menu_button", App.Sound(sound, "click CloseInfo"));
        Assert.True(App.Find("MainMenuPanel").activeSelf);
        Assert.False(App.Find("InfoPanel").activeSelf || App.Find("CancelButton").activeSelf);

        foreach ((string button, string scene) in new[] {
            ("GoToAREnvironment", "AR Environment"), ("GoToCodeScreen", "Code Input"), ("GoToHintScreen", "Hint Request") })
        {
            // The app is opened again for each button, because the previous click has already left
            // the main menu.
            App.Open();
            Assert.Equal("menu_button", App.Sound(App.Find<AudioSource>("MenuManager"), "click " + button));
            Assert.Equal(scene, App.Scene);
        }
    }
}
