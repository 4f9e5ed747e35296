/*
 * A played save opens on the title, while a fresh reset with no PlayedBefore starts straight in
 * the HUD with the controls tutorial on.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void PlayedSaveShowsTitleAndFirstLaunchGoesStraightIntoPlay()
    {
        Game.Reset();
        Game.PlayedBefore();
        MenuManager m = Game.StartMain();
        Assert.Equal("StartScreen", Game.CurrentMenu(m));
        Assert.Contains("menu: StartScreen", Game.Do("screen"));

        Game.Reset();
        m = Game.StartMain();
        Assert.Equal("HUD", Game.CurrentMenu(m));
        Assert.True(GameData.InControlsTutorial);
        Assert.DoesNotContain("Exception", Game.Log);
    }
}
