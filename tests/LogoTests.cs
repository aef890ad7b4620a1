/*
 * Runs the logo scene. The video must end, or be skipped, before the main menu loads, and it loads
 * exactly once. Refusing storage permission leads either to the storage canvas or to a rationale
 * dialog that asks again; denying from the canvas quits.
 */
using Xunit;

public class LogoTests
{
    [Fact]
    public void Job1_VideoEndsThenMenuLoadsOnce()
    {
        Play play = new Play("Logo");
        Assert.DoesNotContain("MainMenu loaded", play.Run("wait 3.3"));
        string printed = play.Run("wait 1");
        // The menu load prints exactly one line. It comes between 3.3 and 4.3 seconds in, and the
        // video player then stands at frame 100 of 200.
        Assert.Single(printed.Split((char)10), l => l.Contains("[scene] MainMenu loaded"));
        Assert.Contains("LogoScreen (VideoPlayer): enabled frame 100/200", printed);

        Play skipped = new Play("Logo");
        // Moving the frame to 150 makes the menu load on the next wait.
        skipped.Run("wait 0.1", "set LogoScreen frame 150");
        Assert.Contains("[scene] MainMenu loaded", skipped.Run("wait 0.1"));
    }

    [Fact]
    public void Job2_RefusedShowsStorageCanvasAllowAsksAgainDenyQuits()
    {
        Play play = new Play("Logo");
        Assert.Contains("StorageCanvas: active", play.Run("permission no", "wait 4"));
        Assert.DoesNotContain("MainMenu", play.Run("click AllowButton", "wait 0.1"));
        Assert.Contains("[scene] MainMenu loaded", play.Run("permission yes", "click AllowButton"));

        Play refused = new Play("Logo");
        // Deny sets Quit instead of loading the menu.
        refused.Run("permission no", "wait 4", "click DenyButton");
        Assert.True(refused.Quit);
    }

    [Fact]
    public void Job3_RationaleDialogAsksAgainAndGoesOnceGranted()
    {
        Play play = new Play("Logo");
        string printed = play.Run("permission no", "wait 1");
        Assert.Contains("(PermissionsRationaleDialog): enabled", printed);
        // Only one rationale dialog exists. Once permission is granted, the object holding it is
        // destroyed.
        Assert.DoesNotContain("PermissionsRationaleDialog 2", play.Run("show \"New Game Object\""));
        Assert.Contains("[Allow]", printed);
        Assert.Contains("allowed", play.Run("permission yes", "click Allow"));
        Assert.Contains("New Game Object: destroyed", play.Run("wait 0.1"));
    }
}
