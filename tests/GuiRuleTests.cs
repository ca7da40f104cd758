/*
 * Checks GUI plumbing without a scene: UpdateEngine's delegate list, Callback's per-target
 * actions, and GuiPage motion driven by direct Update calls. RecordingPage logs GuiPage's move and
 * screen hooks so their order can be asserted, and Moved sets a start x and one waypoint, then
 * runs a fixed number of frames.
 */
using System;
using Xunit;

// The rules under the pages: UpdateEngine, Callback, and GuiPage's motion and events.
public class GuiRuleTests
{
    [Fact]
    public void UpdateEngineCallsEachDelegateOnceWithItsArgumentsUntilRemoved()
    {
        UpdateEngine engine = new UpdateEngine();
        string calls = "";
        Action tick = () => calls += "tick ";
        engine.AddObject(tick, new UnityScript.Lang.Array());
        // Adding the same delegate again keeps one entry, so Count ends at 2 and tick runs once.
        engine.AddObject(tick, new UnityScript.Lang.Array());
        // The array's items become the call's arguments: n is 2 and s is "x", giving "2x ".
        engine.AddObject(new Action<int, string>((n, s) => calls += n + s + " "), new UnityScript.Lang.Array(2, "x"));
        engine.UpdateAll();
        Assert.Equal(2, engine.Count());
        Assert.Contains("tick ", calls);
        Assert.Contains("2x ", calls);
        Assert.Equal(2, calls.Split(' ', StringSplitOptions.RemoveEmptyEntries).Length);
    }

    [Fact]
    public void UpdateEngineRemovesAPageByANewDelegateToItsUpdate()
    {
        UpdateEngine engine = new UpdateEngine();
        GuiPage page = new GuiPage();
        engine.AddObject(new Action(page.Update), new UnityScript.Lang.Array());
        // A fresh delegate to the same page and method still matches, so removal goes by target
        // and method, not by reference.
        engine.removeItem(new Action(page.Update));
        Assert.Equal(0, engine.Count());
    }

    [Fact]
    public void CallbackTellsOnlyARegisteredTarget()
    {
        Callback callback = new Callback();
        object target = new object();
        int calls = 0;
        callback.addItem(target, new Action(() => calls++));
        callback.tellTarget(target);
        // A null or unregistered target is ignored without throwing.
        callback.tellTarget(null);
        callback.tellTarget(new object());
        Assert.Equal(1, calls);
        callback.removeItem(target);
        callback.tellTarget(target);
        Assert.Equal(1, calls);
    }

    class RecordingPage : GuiPage
    {
        public string events = "";

        public RecordingPage(string motion, float x)
        {
            // Sets GuiPage's fields directly, so each test fixes the motion type, start x and
            // size.
            _motionType = motion;
            _x = x;
            _width = 100;
            _height = 100;
        }

        public override void onStartMove() { events += "start "; }
        public override void onEndMove() { events += "end "; }
        public override void onEnterScreen() { events += "enter "; }
        public override void onExitScreen() { events += "exit "; }
    }

    static RecordingPage Moved(string motion, float from, int to, int updates)
    {
        RecordingPage page = new RecordingPage(motion, from);
        page.setWayPoint(to, 0);
        for (int i = 0; i < updates; i++)
            page.Update();
        return page;
    }

    [Fact]
    public void EaseCoversAnEighthOfTheDistanceAFrameAndReportsItsEvents()
    {
        // Two updates cover one eighth of the 500 gap from -400 to 100, landing at -337.5.
        Assert.Equal(-400 + 500 / 8f, Moved("ease", -400, 100, 2)._x);
        RecordingPage page = Moved("ease", -400, 100, 200);
        Assert.Equal(100, page._x, 1);
        // Hooks fire start, then enter, then end; the trip back to -1000 fires exit where enter
        // was.
        Assert.Equal("start enter end ", page.events);
        page.setWayPoint(-1000, 0);
        for (int i = 0; i < 200; i++)
            page.Update();
        Assert.Equal("start enter end start exit end ", page.events);
    }

    [Fact]
    public void SpringOvershootsThenSettles()
    {
        // One frame moves a spring 4 units, four hundredths of the 100 gap; the run later peaks
        // above 110 and rests at 100 to one decimal place.
        Assert.Equal(4, Moved("spring", 0, 100, 1)._x, 3);
        RecordingPage page = new RecordingPage("spring", 0);
        page.setWayPoint(100, 0);
        float highest = 0;
        for (int i = 0; i < 300; i++)
        {
            page.Update();
            highest = Math.Max(highest, page._x);
        }
        Assert.True(highest > 110);
        Assert.Equal(100, page._x, 1);
    }

    [Fact]
    public void InstantJumpsOnTheFirstFrame()
    {
        Assert.Equal(600, Moved("instant", -400, 600, 1)._x);
    }
}
