/*
 * Checks the behaviours that turn, move and sway objects and set off fireworks. The first tests
 * drive the title and game scenes through the example's commands. They look for the object lines
 * that PrintScreen writes in the text Play.Do gives back. The later tests build bare objects in a
 * test scene through Play.Scene, set the behaviours' fields by hand and run a counted number of
 * frames before reading transforms and flags.
 */
using UnityEngine;
using Xunit;

// The scene behaviours, from the example, then their rules on objects of a test scene.
public class BehaviourTests
{
    [Fact]
    public void LogoTurnsStopsAndResetsItsRotation()
    {
        Play.Start();
        Transform logo = GameObject.Find("logo").transform;
        rotateObject turn = logo.GetComponent<rotateObject>();
        float before = logo.eulerAngles.z;
        Play.Do("wait 0.5");
        Assert.NotEqual(before, logo.eulerAngles.z);
        // Stopping before the reset keeps later frames from turning the logo again, so the second
        // of frames that follows leaves its angle at 0 and its height near 3.
        turn.StopRotation();
        turn.ResetRotation();
        Assert.Contains("object logo at (0.00, 3.", Play.Do("wait 1"));
        Assert.Equal(0, logo.eulerAngles.z);
        turn.StartRotation();
        Play.Do("wait 0.1");
        // Starting again from the reset angle of 0, a tenth of a second of frames turns the logo
        // by between 1 and 10 degrees.
        Assert.InRange(logo.eulerAngles.z, 1, 10);
    }

    [Fact]
    public void LogoMovesStopsAndResetsItsPosition()
    {
        Play.Start();
        Transform logo = GameObject.Find("logo").transform;
        moveObject move = logo.GetComponent<moveObject>();
        float before = logo.position.y;
        Play.Do("wait 0.5");
        Assert.NotEqual(before, logo.position.y);
        move.StopMove();
        move.ResetPosition();
        Assert.Contains("object logo at (0.00, 3.00, 0.00)", Play.Do("wait 1"));
        move.StartMove();
        // Reset puts the logo back at height 3.00 and it stays there while stopped; restarted,
        // half a second carries it up to 3.30, so the move runs on from the reset position.
        Assert.Contains("object logo at (0.00, 3.30, 0.00)", Play.Do("wait 0.5"));
    }

    [Fact]
    public void BoardSwaysAfterAWinAndComesToRest()
    {
        Play.Game();
        Play.CrossWins();
        Assert.NotEqual(0, GameObject.Find("mainGameObject").transform.eulerAngles.y);
        // A cross win sets the board swaying about y; Play Again brings it to rest unturned at its
        // place (0, 0, 0.5) and switches the sway off.
        Assert.Contains("object mainGameObject at (0.00, 0.00, 0.50) turned (0.00, 0.00, 0.00)", Play.Do("click Play Again?"));
        Assert.False(GameObject.Find("mainGameObject").GetComponent<waveConstrained>().activeBool);
    }

    [Fact]
    public void FireworksGoOffAfterAWinUntilPlayAgain()
    {
        Play.Game();
        // Lines starting "object firework" also match every spawned "firework(Clone)", so this
        // counts all fireworks on the screen.
        int during = Play.Count(Play.Do("wait 20"), "object firework");
        Assert.Equal(0, during);
        Play.CrossWins();
        int won = Play.Count(Play.Do("wait 20"), "object firework");
        Assert.True(won > 0);
        int after = Play.Count(Play.Do("click Play Again?"), "object firework");
        // After Play Again the count holds through the next 20 seconds, so no new firework starts
        // once the round is restarted.
        Assert.Equal(after, Play.Count(Play.Do("wait 20"), "object firework"));
    }

    [Fact]
    public void FingerDragsTheBoardAlong()
    {
        Play.Game();
        string dragged = Play.Do("drag 512 200 100 50");
        // The finger moves 100 pixels right and 50 down, and the board and its squares move 1 unit
        // right and 0.5 down, because world y runs up while screen y runs down; the drag places no
        // piece.
        Assert.Contains("object mainGameObject at (1.00, -0.50, 0.50)", dragged);
        Assert.Contains("object square1:1 at (1.00, -0.50, 0.00)", dragged);
        Assert.DoesNotContain("(Clone)", dragged);
    }

    /// <summary>
    /// The GameObject constructor registers the object with Engine.objects, which GameObject.Find
    /// and Physics.Raycast search, and AddComponent hands the behaviour to Engine.Added.
    /// </summary>
    static T Behaviour<T>(string name, Vector3 position) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject.AddComponent<T>();
    }

    [Fact]
    public void TurningAndMovingAreEasedOrAtAFixedStep()
    {
        rotateObject easedTurn = null, steppedTurn = null, tiltedTurn = null;
        moveObject easedMove = null, steppedMove = null;
        Play.Scene(() =>
        {
            easedTurn = Behaviour<rotateObject>("easedTurn", new Vector3(0, 0, 0));
            steppedTurn = Behaviour<rotateObject>("steppedTurn", new Vector3(0, 0, 0));
            tiltedTurn = Behaviour<rotateObject>("tiltedTurn", new Vector3(0, 0, 0));
            easedMove = Behaviour<moveObject>("easedMove", new Vector3(0, 0, 0));
            steppedMove = Behaviour<moveObject>("steppedMove", new Vector3(0, 0, 0));
        });
        foreach (rotateObject turn in new[] { easedTurn, steppedTurn })
        {
            turn.degreesToTurn = new[] { new Vector3(0, 0, 40) };
            turn.speedList = new[] { 1f };
            turn.activeBool = true;
        }
        foreach (moveObject move in new[] { easedMove, steppedMove })
        {
            move.positionsList = new[] { new Vector3(4, 0, 0) };
            move.speedList = new[] { 1f };
            move.activeBool = true;
        }
        // At speed 1 an eased step covers half the way in its first frame (20 of 40 degrees, 2 of
        // 4 units), while a plain step moves 1 degree or 1 unit a frame.
        easedTurn.easeOut = easedMove.easeOut = true;
        // past 90 degrees about x the engine reads the angles back in another form
        tiltedTurn.degreesToTurn = new[] { new Vector3(120, 30, 0) };
        // Speed 0 with easing reaches the target in one frame, so the tilted object ends exactly
        // at 120, 30, 0.
        tiltedTurn.speedList = new[] { 0f };
        tiltedTurn.easeOut = tiltedTurn.activeBool = true;
        Play.Frames(1);
        // Both sides pass through a quaternion, so the same angles are compared in the same form.
        Assert.Equal(Quaternion.Euler(120, 30, 0).eulerAngles.ToString(), tiltedTurn.transform.eulerAngles.ToString());
        Assert.Equal(20, easedTurn.transform.eulerAngles.z, 3);
        Assert.Equal(1, steppedTurn.transform.eulerAngles.z, 3);
        Assert.Equal("(2.00, 0.00, 0.00)", easedMove.transform.position.ToString());
        Assert.Equal("(1.00, 0.00, 0.00)", steppedMove.transform.position.ToString());
    }

    [Fact]
    public void RepeatActionCountsDownToAStopWhileMinusOneGoesOn()
    {
        rotateObject counted = null, forever = null;
        Play.Scene(() =>
        {
            counted = Behaviour<rotateObject>("counted", new Vector3(0, 0, 0));
            forever = Behaviour<rotateObject>("forever", new Vector3(0, 0, 0));
        });
        foreach (rotateObject turn in new[] { counted, forever })
        {
            // Two steps, to 10 degrees and back to 0, at speed 10; counted, given one repeat,
            // still runs after 3 frames with its count at 0 and has stopped after 2 more, while
            // forever keeps -1 and runs on.
            turn.degreesToTurn = new[] { new Vector3(0, 0, 10), new Vector3(0, 0, 0) };
            turn.speedList = new[] { 10f, 10f };
            turn.activeBool = true;
        }
        counted.repeatAction = 1;
        Play.Frames(3);
        Assert.True(counted.activeBool);
        Assert.Equal(0, counted.repeatAction);
        Play.Frames(2);
        Assert.False(counted.activeBool);
        Assert.True(forever.activeBool);
        Assert.Equal(-1, forever.repeatAction);
    }

    [Fact]
    public void AffectParentMovesTheParent()
    {
        GameObject parent = null;
        moveObject move = null;
        Play.Scene(() =>
        {
            parent = new GameObject("parent");
            move = Behaviour<moveObject>("child", new Vector3(0, 1, 0));
            // Setting the parent keeps the child's world position (0, 1, 0), because the Transform
            // setter recomputes the local position from it.
            move.transform.parent = parent.transform;
        });
        move.affectParent = true;
        move.easeOut = true;
        move.positionsList = new[] { new Vector3(3, 0, 0) };
        move.speedList = new[] { 0f };
        move.activeBool = true;
        Play.Frames(1);
        // With affectParent the move is applied to the parent, which speed 0 takes straight to (3,
        // 0, 0); the child keeps its offset and ends at (3, 1, 0).
        Assert.Equal("(3.00, 0.00, 0.00)", parent.transform.position.ToString());
        Assert.Equal("(3.00, 1.00, 0.00)", move.transform.position.ToString());
    }

    [Fact]
    public void WaveComesToRestAfterStopWave()
    {
        waveConstrained wave = null, turned = null;
        Play.Scene(() =>
        {
            wave = Behaviour<waveConstrained>("board", new Vector3(0, 0, 0));
            turned = Behaviour<waveConstrained>("turnedBoard", new Vector3(0, 0, 0));
            turned.transform.eulerAngles = new Vector3(0, 30, 0);
        });
        foreach (waveConstrained each in new[] { wave, turned })
        {
            each.constrainH = 10;
            each.speedH = 0.1f;
        }
        // One frame runs before StartWave, so both behaviours have had a frame in the scene before
        // they are told to sway.
        Play.Frames(1);
        wave.StartWave();
        turned.StartWave();
        Play.Frames(10);
        Assert.NotEqual(0, wave.transform.eulerAngles.y);
        wave.StopWave();
        turned.StopWave();
        // Sixty frames after StopWave give a sway limited to 10 degrees at speed 0.1 time to
        // settle and switch itself off.
        Play.Frames(60);
        Assert.False(wave.activeBool);
        Assert.Equal(0, wave.transform.eulerAngles.y);
        // an object that started turned comes to rest at its own angle
        Assert.Equal(30, turned.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void FireworksSpawnOnlyWhileActive()
    {
        fireworks show = null;
        Play.Scene(() =>
        {
            show = Behaviour<fireworks>("board", new Vector3(0, 0, 0));
            show.fireworkArray = new[] { Engine.Prefab("firework") };
            show.maxDelay = 5;
        });
        Play.Frames(100);
        Assert.Null(GameObject.Find("firework(Clone)"));
        show.StartFireworks();
        Play.Frames(100);
        // One scene object is the board itself, so the rest are spawned fireworks, and 100 frames
        // with maxDelay 5 must produce at least 6 of them.
        int spawned = Engine.sceneObjects.Length - 1;
        Assert.True(spawned >= 6);
        show.StopFireworks();
        Play.Frames(100);
        // The count stays the same for 100 frames after StopFireworks, so nothing new spawns in
        // that time.
        Assert.Equal(spawned, Engine.sceneObjects.Length - 1);
    }
}
