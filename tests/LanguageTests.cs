using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests
{
    [Fact]
    public void LogoLeadsToLanguageSelectionAndSpanishToTheMainMenu()
    {
        Scenes.Start();
        App.Run("wait 3.9");
        Assert.Equal("Logo", App.Scene);
        App.Run("wait 0.2");
        Assert.Equal("Language Selection", App.Scene);
        LocalizationManager manager = LocalizationManager.instance;

        App.Run("click LoadLocalizedText localizedText_es.json", "wait 0.1");

        Assert.Equal("Main Menu", App.Scene);
        Assert.True(manager == LocalizationManager.instance && manager);
        Assert.Equal("Menú principal", App.Find<Text>("Title").text);
    }
}
