using System.IO;
using Xunit;

public class GameSaveManagerTests
{
    [Fact]
    public void SaveThenLoadRoundTripsAndMissingSaveIsEmpty()
    {
        string root = TestWorld.Begin();
        var saves = new GameSaveManager();

        Assert.True(saves.SaveGame("hero.txt", "slot1/", "{\"gold\":7}"));
        Assert.True(File.Exists(Path.Combine(root, "Save", "slot1", "hero.json")));
        Assert.Equal("{\"gold\":7}", saves.LoadGame("hero", "slot1/"));
        Assert.Equal("", saves.LoadGame("nobody", "slot1/"));
    }
}
