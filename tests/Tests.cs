/*
 * Runs plugin commands through Bot.Run as word lists and checks the files they leave under the
 * fixed instance directory, plus one direct shell call. Each test deletes or writes its own file
 * first, so no test depends on another's leftovers.
 */
using System.IO;
using System.Threading.Tasks;
using TS3AudioBot;
using Xunit;

public class Tests
{
    const string Instance = "/opt/gosbot/instance/";

    [Fact]
    public void BotCreateKeepsTheNameWhole()
    {
        File.Delete(Instance + "bots/91.toml");
        Bot.Run("alvoria", "botcreate", "91", "127.0.0.1", "It's a $(echo bot)");
        var settings = File.ReadAllText(Instance + "bots/91.toml");
        Assert.Contains("name = \"It's a $(echo bot)\"", settings);
        // With no password word after the address, the saved settings must still hold an empty
        // quoted serverpw.
        Assert.Contains("serverpw = \"\"", settings);
    }

    [Fact]
    public void ImportFilesTheUrlWhole()
    {
        File.Delete(Instance + "media/test-import");
        Bot.Run("gosimport", "pwyw", "test-import", "https://youtu.be/abc?t=1&x=2");
        Assert.Equal("https://youtu.be/abc?t=1&x=2", File.ReadAllText(Instance + "media/test-import"));
    }

    [Fact]
    public void DeleteRemovesTheSong()
    {
        File.WriteAllText(Instance + "media/test-delete", "https://youtu.be/abc");
        Bot.Run("alvoria", "song", "delete", "test-delete");
        Assert.False(File.Exists(Instance + "media/test-delete"));
    }

    [Fact]
    public void LargeOutputIsReadWhole()
    {
        var run = Task.Run(() => AlvoRia.unix_plugin.ExecuteBashCommand("head -c 100000 /dev/zero | tr '\\0' x"));
        // Wait gives false after ten seconds, so a call that stalls on the 100000-byte output
        // fails here instead of hanging the run.
        Assert.True(run.Wait(10000));
        Assert.Equal(100000, run.Result.Length);
    }
}
