/*
 * Checks the saved-data layer and the shared game state: values written through MyPlayerPrefs read
 * back and stay unreadable in the stored file, absent or non-numeric entries read as zero or
 * empty, and TheGame.Instance is one object. Parallel runs are off because these tests and the
 * touch tests share static state.
 */
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SavedDataTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test starts with no file path, the
    /// first-launch state Play.Launch also uses.
    /// </summary>
    public SavedDataTests() { UnityEngine.PlayerPrefs.FilePath = null; }

    [Fact]
    public void MyPlayerPrefsReadsBackThroughItsEncryption()
    {
        string file = Path.GetTempFileName();
        // Only the unique name is kept, so the test starts with no saved data at that path.
        File.Delete(file);
        UnityEngine.PlayerPrefs.FilePath = file;
        MyPlayerPrefs.SetInt("KEY_COIN_COUNT", 42);
        MyPlayerPrefs.SetFloat("speed", 1.5f);
        MyPlayerPrefs.SetString("name", "player");
        Assert.Equal(42, MyPlayerPrefs.GetInt("KEY_COIN_COUNT"));
        Assert.Equal(1.5f, MyPlayerPrefs.GetFloat("speed"));
        Assert.Equal("player", MyPlayerPrefs.GetString("name"));
        string stored = File.ReadAllText(file);
        // Neither the key nor the string value may appear as plain text in the file.
        Assert.DoesNotContain("KEY_COIN_COUNT", stored);
        Assert.DoesNotContain("player", stored);
        // The same path is set again before reading, so the 42 is read with that file in place.
        UnityEngine.PlayerPrefs.FilePath = file;
        Assert.Equal(42, MyPlayerPrefs.GetInt("KEY_COIN_COUNT"));
    }

    [Fact]
    public void MissingOrUnparsableValuesReadAsZeroOrEmpty()
    {
        Assert.Equal(0, MyPlayerPrefs.GetInt("missing"));
        Assert.Equal(0f, MyPlayerPrefs.GetFloat("missing"));
        Assert.Equal("", MyPlayerPrefs.GetString("missing"));
        MyPlayerPrefs.SetString("word", "abc");
        // A stored word is not a number; reading it as an int or a float gives 0 rather than
        // failing.
        Assert.Equal(0, MyPlayerPrefs.GetInt("word"));
        Assert.Equal(0f, MyPlayerPrefs.GetFloat("word"));
        MyPlayerPrefs.SetString("empty", "");
        Assert.Equal("", MyPlayerPrefs.GetString("empty"));
    }

    [Fact]
    public void TheGameIsOneSharedState()
    {
        TheGame.Instance.CurrentState = GameState.GameOver;
        Assert.Same(TheGame.Instance, TheGame.Instance);
        Assert.Equal(GameState.GameOver, TheGame.Instance.CurrentState);
        TheGame.Instance.CurrentState = GameState.Playing;
        Assert.Equal(GameState.Playing, TheGame.Instance.CurrentState);
    }
}
