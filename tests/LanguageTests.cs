/*
 * Checks the start-up path and the localization manager. The logo gives way to language selection
 * between 3.9 and 4.1 seconds, and loading the Spanish file opens the main menu in Spanish. A file
 * that repeats a key or has no items leaves the manager not ready and the app on language
 * selection.
 */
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
        // The instance is kept so the later check can show that the same manager outlives the
        // scene change and has not been destroyed.
        LocalizationManager manager = LocalizationManager.instance;

        App.Run("click LoadLocalizedText localizedText_es.json", "wait 0.1");

        Assert.Equal("Main Menu", App.Scene);
        Assert.True(manager == LocalizationManager.instance && manager);
        Assert.Equal("Menú principal", App.Find<Text>("Title").text);
    }
}

public class LocalizationTests
{
    [Fact]
    public void UnknownKeyGivesTheMissingTextMessage()
    {
        App.Open();
        Assert.Equal("No se ha encontrado el texto localizado en el fichero auxiliar.",
            LocalizationManager.instance.GetLocalizedValue("no_such_key"));
    }

    [Theory]
    [InlineData("{\"items\":[{\"key\":\"a\",\"value\":\"1\"},{\"key\":\"a\",\"value\":\"2\"}]}")]
    [InlineData("{\"items\":[]}")]
    public void FileWithAKeyTwiceOrNoItemsIsNeverReady(string json)
    {
        // Each case writes its JSON to a temporary file and loads it by path. The file is deleted
        // only after the app has had half a second to respond.
        string file = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllText(file, json);
        Scenes.Start();
        App.Run("wait 4.5", "click LoadLocalizedText " + file, "wait 0.5");
        System.IO.File.Delete(file);

        Assert.False(LocalizationManager.instance.GetIsReady());
        Assert.Equal("Language Selection", App.Scene);
    }
}
