/*
 * Drives Scene with Step lines and checks substrings of each report: enemy states, the held item's
 * easing, door toggling, and the touch and keyboard pause menus. Each expected string depends on
 * the layout the Scene constructor fixes, such as the player at x 30, the knopka inset of 64 by 64
 * at the origin, and 0.1 s frames.
 */
using Xunit;

// The engine's state is static, so these run one after another in one class, each on a new scene.
public class SceneTests
{
    [Fact]
    public void EnemyIdlesThenWalksToThePlayerThenAttacks()
    {
        var scene = new Scene();
        // Distance 30 exceeds SeeDistance 10; 5 lies between AttackDistance 2 and 10, and 1 is
        // inside 2.
        Assert.Contains("enemy=Idle agent=off", scene.Step(""));
        Assert.Contains("enemy=Walk agent=on dest=(5, 0, 0)", scene.Step("player 5 0 0"));
        Assert.Contains("enemy=Attack agent=off", scene.Step("player 1 0 0"));
    }

    [Fact]
    public void HeldItemLagsBehindTheMouseAndEasesBack()
    {
        var scene = new Scene();
        // x is pushed by -0.06, held to -0.03; y by 0.02; a frame moves it 0.3 of the way.
        Assert.Contains("item=(0.491, -0.494, 1)", scene.Step("mouse 3 -1"));
        // With no mouse motion, x closes 0.3 of its gap to 0.5: 0.491 + 0.3 × 0.009 = 0.4937,
        // printed 0.494; y becomes -0.494 - 0.3 × 0.006 = -0.4958, printed -0.496.
        Assert.Contains("item=(0.494, -0.496, 1)", scene.Step(""));
        for (var i = 0; i < 20; i++)
            scene.Step("");
        // Each frame leaves 0.7 of the gap, so after 22 more frames both gaps are far below the
        // 0.0005 that rounding shows.
        Assert.Contains("item=(0.5, -0.5, 1)", scene.Step(""));
    }

    [Fact]
    public void DoorTogglesWithFOnlyForThePlayerInItsTrigger()
    {
        var scene = new Scene();
        // F before any trigger entry leaves the report at open, no sound, and the clip at time 0
        // and speed 1.
        Assert.Contains("door=open sound=- clip=0/1", scene.Step("key F"));
        Assert.EndsWith("gui=-", scene.Step("enter Enemy"));
        // "-F-" is drawn only while the player is in the trigger; the enemy entering draws
        // nothing.
        Assert.EndsWith("gui=-F-", scene.Step("enter Player"));
        // Closing shows the clip at time 1, its full length, with speed -1.
        Assert.Contains("door=closed sound=close clip=1/-1", scene.Step("key F"));
        Assert.Contains("door=closed", scene.Step("key F"));
        // Ten empty frames add 1 s of deltaTime, equal to the clip length of 1.
        for (var i = 0; i < 10; i++)
            scene.Step("");
        Assert.Contains("door=open sound=open clip=0/1", scene.Step("key F"));
        Assert.EndsWith("gui=-", scene.Step("exit Player"));
    }

    [Fact]
    public void TouchPauseMenu()
    {
        var scene = new Scene();
        // A touch at (100, 100) misses the knopka inset; the one at (10, 10) hits it and sets
        // timeScale to 0.
        Assert.EndsWith("timeScale=1 quality=0 level=- gui=-", scene.Step("touch 100 100"));
        Assert.EndsWith("timeScale=0 quality=0 level=- gui=Resume,Restart,Menu,Grafon", scene.Step("touch 10 10"));
        Assert.EndsWith("gui=Resume,Restart,Menu,Grafon,Max,Normal,Low,BACK", scene.Step("click Grafon"));
        // The three buttons give quality levels 6, 3 and 1.
        Assert.Contains("quality=6", scene.Step("click Max"));
        Assert.Contains("quality=3", scene.Step("click Normal"));
        Assert.Contains("quality=1", scene.Step("click Low"));
        scene.Step("click BACK");
        Assert.EndsWith("gui=Resume,Restart,Menu,Grafon,Yes,No", scene.Step("click Menu"));
        scene.Step("click No");
        // The menu labels still appear in the report for the frame of the click, even though the
        // level has already been set.
        Assert.EndsWith("timeScale=1 quality=1 level=Level gui=Resume,Restart,Menu,Grafon", scene.Step("click Restart"));
        scene.Step("click Resume");
        Assert.Contains("timeScale=0", scene.Step("touch 10 10"));
        Assert.EndsWith("timeScale=1 quality=1 level=Level gui=Resume,Restart,Menu,Grafon", scene.Step("click Resume"));
        scene.Step("touch 10 10");
        scene.Step("click Menu");
        Assert.Contains("timeScale=1 quality=1 level=MainMenu", scene.Step("click Yes"));
    }

    [Fact]
    public void KeyboardPauseMenu()
    {
        var scene = new Scene();
        // A second Escape leaves the game paused; only Resume brings timeScale back to 1.
        Assert.EndsWith("timeScale=0 quality=0 level=- gui=Resume,Menu", scene.Step("key Escape"));
        Assert.EndsWith("timeScale=0 quality=0 level=- gui=Resume,Menu", scene.Step("key Escape"));
        Assert.EndsWith("timeScale=1 quality=0 level=- gui=Resume,Menu", scene.Step("click Resume"));
        Assert.EndsWith("timeScale=0 quality=0 level=- gui=Resume,Menu", scene.Step("key Escape"));
        scene.Step("click Menu");
        Assert.Contains("timeScale=1 quality=0 level=MainMenu", scene.Step("click Yes"));
    }
}
