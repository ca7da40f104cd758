/*
 * Plays the tic-tac-toe scene through the example's commands, and in places calls the game's
 * scripts directly, to check turns, wins, draws, the pause page, the CPU opponent and pointer
 * presses. Squares are named squareROW:COL and lie 1.1 units apart around the centre. For example,
 * square0:0 is at (-1.10, 1.10) and square2:0 at (-1.10, -1.10). With "Cross Select" or "Zero
 * Select", Play.Game starts a game against the CPU. Some tests set a square's selectedPiece
 * directly; 0 means empty, and the CPU tests use -1 for cross and 1 for zero.
 */
using UnityEngine;
using Xunit;

// The game scene, played through the example's commands, then the rules under them.
public class GameTests
{
    [Fact]
    public void TwoPlayersPlaceCrossAndZeroInTurn()
    {
        Assert.Contains("label 0,708 40x60 \"\" infoBarLeft", Play.Game());
        string cross = Play.Do("click square1:1");
        Assert.Contains("sound: select_piece", cross);
        // In a two-player game cross moves first; the click puts it on the centre square and
        // passes the turn to zero.
        Assert.Contains("object cross(Clone) at (0.00, 0.00, 0.00)", cross);
        Assert.Contains("object greenExplosion4(Clone)", cross);
        Assert.Contains("\"Next: Zero\"", cross);
        string zero = Play.Do("click square0:0");
        Assert.Contains("object zero(Clone) at (-1.10, 1.10, 0.00)", zero);
        Assert.Contains("object redExplosion0(Clone)", zero);
        Assert.Contains("\"Next: Cross\"", zero);
        Assert.Contains("\"Cross: 0\"", zero);
        Assert.Contains("\" Zero: 0\"", zero);
    }

    [Fact]
    public void ThreeInARowWinsAndTheBoardTakesNoMoreMoves()
    {
        Play.Game();
        string won = Play.CrossWins();
        Assert.Contains("sound: game_won", won);
        Assert.Contains("\"Cross wins!\" whiteTitleText", won);
        Assert.Contains("\"Cross: 1\"", won);
        Assert.Contains("object lineGameObj", won);
        Assert.Equal(1, PlayerPrefs.GetInt("gCrossScore"));
        LineRenderer line = GameObject.Find("lineGameObj").GetComponent<LineRenderer>();
        // The win line runs from x -1.1 to 1.1, across a whole row, and a further click leaves the
        // cross count at 3, so the finished board takes no more moves.
        Assert.Equal(-1.1f, line.positions[0].x, 2);
        Assert.Equal(1.1f, line.positions[1].x, 2);
        Assert.Equal(3, Play.Count(Play.Do("click square2:2"), "object cross(Clone)"));
    }

    [Fact]
    public void CpuAnswersEachMoveOnAFreeSquare()
    {
        Play.Game("Cross Select");
        string answered = Play.Do("click square1:1");
        // The player's press and the CPU's answer each play the select sound; the 5 settle seconds
        // that Execute runs after a click give the CPU time to answer.
        Assert.Equal(2, Play.Count(answered, "sound: select_piece"));
        Assert.Equal(1, Play.Count(answered, "object zero(Clone)"));
        Assert.Contains("object cross(Clone) at (0.00, 0.00, 0.00)", answered);
        Assert.Contains("\"Next: You\"", answered);
        Assert.Contains("\"CPU: 0\"", answered);
    }

    [Fact]
    public void FinishedBannerPlaysAgainOrGoesBackToTheTitle()
    {
        Play.Game();
        Play.CrossWins();
        string again = Play.Do("click Play Again?");
        // Play Again clears every piece, the win line and the banner, and after cross's win zero
        // makes the first move of the new round.
        Assert.DoesNotContain("(Clone) at (-1.10, 1.10, 0.00)", again);
        Assert.DoesNotContain("lineGameObj", again);
        Assert.DoesNotContain("\"Play Again?\"", again);
        Assert.Contains("object zero(Clone) at (0.00, 0.00, 0.00)", Play.Do("click square1:1"));
        // Zero holds 1:1, then cross takes 0:0, zero 0:2 and cross 0:1, so zero's 2:0 completes
        // the diagonal 0:2, 1:1, 2:0.
        Play.Do("click square0:0", "click square0:2", "click square0:1");
        string won = Play.Do("click square2:0");
        Assert.Contains("\"Zero wins!\"", won);
        Assert.Contains("\" Zero: 1\"", won);
        Assert.Equal(1, PlayerPrefs.GetInt("gZeroScore"));
        Assert.Contains("[tic-tac-toe-intro001]", Play.Do("click Back To Title"));
    }

    [Fact]
    public void PausePageHoldsTheGameUntilOneOfItsButtons()
    {
        Play.Game();
        Play.Do("click square1:1");
        string paused = Play.Do("click smallButton");
        Assert.Contains("button 487,239 150x60 \"Resume\"", paused);
        // While the pause page is up a square click places nothing; after Resume the same click
        // puts zero on square2:0.
        Assert.DoesNotContain("(Clone) at (-1.10, -1.10", Play.Do("click square2:0"));
        Assert.DoesNotContain("\"Resume\"", Play.Do("click Resume"));
        Assert.Contains("object zero(Clone) at (-1.10, -1.10, 0.00)", Play.Do("click square2:0"));
        // Restart empties the board and Back To Title loads the title scene; Play then 2 Player
        // leads back into a game so Quit can be tried, and once Engine.quit is set PrintScreen
        // writes only the quit line.
        string restarted = Play.Do("click smallButton", "click Restart");
        Assert.DoesNotContain("zero(Clone) at", restarted);
        Assert.Contains("[tic-tac-toe-intro001]", Play.Do("click smallButton", "click Back To Title"));
        Play.Do("click Play", "click 2 Player");
        Assert.Contains("[the game has quit]", Play.Do("click smallButton", "click Quit"));
    }

    [Fact]
    public void PressesReachTheObjectUnderThePointer()
    {
        Play.Game();
        string calls = "";
        Collider first = GameObject.Find("square0:0").GetComponent<Collider>();
        Collider last = GameObject.Find("square0:2").GetComponent<Collider>();
        // The callbacks hooked to these colliders record which pointer events reach each square
        // and in what order.
        _interact.gPressedDownCallback.addItem(first, new System.Action(() => calls += "down "));
        _interact.gRollOverCallback.addItem(last, new System.Action(() => calls += "over "));
        _interact.gRollOutCallback.addItem(first, new System.Action(() => calls += "out "));
        // The board follows the finger (dragScript): the released square is the one pressed.
        Assert.Contains("object cross(Clone) at (1.10, 1.10, 0.00)", Play.Do("drag 402 274 220 0"));
        // The drag starts on square0:0 and moves it 220 pixels right, which takes it to x 1.1; it
        // is reported pressed, square0:2 reports a roll-over, and no roll-out is seen.
        Assert.Equal("down over ", calls);
        Assert.Equal(1.1f, first.transform.position.x, 2);
        Play.Do("drag 622 274 -400 0");
        // Dragging 400 pixels back presses square0:0 again and this time it reports a roll-out.
        Assert.Equal("down over down out ", calls);
        // A touch the system cancels leaves no touch to read in the next frame.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(512, 384) } };
        Play.Frames(1);
        // Touch is a struct, so the phase is changed in place in the array element and the next
        // frame reads a Canceled touch.
        Input.touches[0].phase = TouchPhase.Canceled;
        Play.Frames(1);
        Input.touches = new Touch[0];
        // The frame after the touch is gone must write no exception text to the captured output.
        Assert.DoesNotContain("Exception", Play.Capture(() => Play.Frames(1)));
    }

    [Fact]
    public void NinthMoveWithNoLineIsADraw()
    {
        Play.Game();
        // Cross takes 0:0, 0:2, 1:0, 2:1 and then 2:2, and zero takes 0:1, 1:1, 1:2 and 2:0, which
        // fills the board as X O X, X O O, O X X with no three in a line.
        Play.Do("click square0:0", "click square0:1", "click square0:2", "click square1:1",
            "click square1:0", "click square1:2", "click square2:1", "click square2:0");
        string draw = Play.Do("click square2:2");
        Assert.Contains("\"No win!\"", draw);
        Assert.Contains("\"Cross: 0\"", draw);
        Assert.Equal(0, PlayerPrefs.GetInt("gCrossScore"));
    }

    [Fact]
    public void NinthMoveThatMakesALineIsAWin()
    {
        Play.Game();
        Play.Do("click square0:0", "click square0:1", "click square0:2", "click square1:0",
            "click square1:1", "click square2:0", "click square2:1", "click square1:2");
        // Here cross's ninth move on 2:2 completes the diagonal 0:0, 1:1, 2:2, so the full board
        // counts as a win and not as a draw.
        Assert.Contains("\"Cross wins!\"", Play.Do("click square2:2"));
    }

    [Fact]
    public void TakenSquareIsIgnored()
    {
        Play.Game();
        Play.Do("click square1:1");
        string again = Play.Do("click square1:1");
        // A press on a taken square plays no sound, adds no piece and keeps zero's turn.
        Assert.DoesNotContain("sound:", again);
        Assert.Equal(1, Play.Count(again, "(Clone) at (0.00, 0.00, 0.00)"));
        Assert.Contains("\"Next: Zero\"", again);
    }

    [Fact]
    public void PressWhileTheCpuDecidesIsIgnoredAndItAnswersAfterASecondAndAHalf()
    {
        Play.Game("Cross Select");
        // onPressUp is called directly, with no settle time, so the CPU is still deciding when 0:0
        // is pressed; that press leaves the square empty, and the answer comes between 1.4 and 1.6
        // seconds later.
        Play.Square("1:1").onPressUp();
        Play.Square("0:0").onPressUp();
        Assert.Equal(0, Play.Square("0:0").selectedPiece);
        Assert.Equal(0, Play.Count(Play.Do("wait 1.4"), "zero(Clone)"));
        Assert.Equal(1, Play.Count(Play.Do("wait 0.2"), "zero(Clone)"));
    }

    [Fact]
    public void CpuWaitsWhileThePauseIsOn()
    {
        Play.Game("Cross Select");
        Play.Square("1:1").onPressUp();
        // Pausing straight after the move holds the answer through the 5 settle seconds of the
        // click, and the answer comes once Resume is clicked.
        Assert.Equal(0, Play.Count(Play.Do("click smallButton"), "zero(Clone)"));
        Assert.Equal(1, Play.Count(Play.Do("click Resume"), "zero(Clone)"));
    }

    [Fact]
    public void CpuCompletesItsOwnLineOrBlocksThePlayers()
    {
        Play.Game("Zero Select");
        cpuOpponent cpu = GameObject.Find("mainCamera").GetComponent<cpuOpponent>();
        Play.Square("0:0").selectedPiece = 1;
        Play.Square("0:1").selectedPiece = 1;
        Play.Square("2:0").selectedPiece = -1;
        Play.Square("2:1").selectedPiece = -1;
        // The CPU plays cross (-1) here: offensive fills 2:2 to complete its own row 2, and
        // defensive takes 0:2 to block the player's row 0 of 1 pieces.
        Assert.Equal("square2:2", cpu.consideredChoice(true, "offensive").name);
        Assert.Equal("square0:2", cpu.consideredChoice(true, "defensive").name);
    }

    [Fact]
    public void CpuOpensTheRoundAfterThePlayerWins()
    {
        Play.Game("Cross Select");
        Play.Do("click square1:1");
        string[][] lines = { new[] { "1:0", "1:2" }, new[] { "0:1", "2:1" }, new[] { "0:0", "2:2" }, new[] { "2:0", "0:2" } };
        // Finds a line through the centre whose two ends are both free; giving one end the
        // player's cross (-1) and clicking the other makes three in a row.
        string[] free = System.Array.Find(lines, line => Play.Square(line[0]).selectedPiece == 0 && Play.Square(line[1]).selectedPiece == 0);
        Play.Square(free[0]).selectedPiece = -1;
        Play.Square(free[0]).selected = true;
        Assert.Contains("\"You win!\"", Play.Do("click square" + free[1]));
        string next = Play.Do("click Play Again?");
        // After the player's win the CPU makes the first move of the new round: one zero and no
        // cross.
        Assert.Equal(1, Play.Count(next, "zero(Clone) at"));
        Assert.Equal(0, Play.Count(next, "cross(Clone) at"));
    }

    [Fact]
    public void PlayerOpensWithTheirOwnPieceAfterARestartWhileTheCpuDecides()
    {
        Play.Game("Cross Select");
        Play.Square("1:1").onPressUp();
        string restarted = Play.Do("click smallButton", "click Restart");
        // After a Restart made while the CPU decides, the centre is empty; the player's cross then
        // opens on 0:0 and gets one zero in answer.
        Assert.Equal(0, Play.Count(restarted, "(Clone) at (0.00, 0.00, 0.00)"));
        string opened = Play.Do("click square0:0");
        Assert.Contains("object cross(Clone) at (-1.10, 1.10, 0.00)", opened);
        Assert.Equal(1, Play.Count(opened, "zero(Clone)"));
    }
}
