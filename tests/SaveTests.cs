/*
 * Writes a Player through SavePlayer and reads it back, checking that every field survives the
 * round trip. It also checks that a save file that is not JSON is logged and comes back as null.
 */
using System.IO;
using Xunit;

// Save and load progress.
public class SaveTests : EngineTest
{
    [Fact]
    public void SavePlayerThenLoadPlayerGivesBackEveryField()
    {
        var saved = Make<Player>();
        saved.coin = 120;
        saved.level = 7;
        saved.tutorial = true;
        // These large values check that both incubator fields round-trip as ulong without losing
        // precision.
        saved.lastIncubator01 = 638999999999999999;
        saved.lastIncubator02 = 42;
        saved.galleryItems = new[] { true, false, true, false, false, true, false, false, true };
        saved.SavePlayer();
        // The save file is JSON with a "coin" key.
        Assert.Contains("\"coin\":120", File.ReadAllText(SaveFile));

        var loaded = Make<Player>();
        loaded.LoadPlayer();

        Assert.Equal((120, 7, true, 638999999999999999UL, 42UL),
            (loaded.coin, loaded.level, loaded.tutorial, loaded.lastIncubator01, loaded.lastIncubator02));
        Assert.Equal(saved.galleryItems, loaded.galleryItems);
    }

    [Fact]
    public void LoadPlayerLogsAndReturnsNullForAFileThatIsNotJson()
    {
        File.WriteAllText(SaveFile, "not json");
        // data starts out non-null, so the Null assert proves that LoadPlayer really returned
        // null.
        PlayerData data = new PlayerData(Make<Player>());

        string log = Console(() => data = SaveSystem.LoadPlayer());

        Assert.Null(data);
        Assert.Contains("Save file could not be read", log);
    }
}
