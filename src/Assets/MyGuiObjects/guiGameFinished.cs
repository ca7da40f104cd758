/*
 * End-of-game panel that shows a result string and offers Back To Title or Play Again. winResult
 * sets the string. A click plays a sound, stores the choice and eases the panel off to the left.
 * onExitScreen then acts on the choice, unpauses, switches to spring motion and removes this
 * panel's Update from the root's layer-1 engine.
 */
using System;
using UnityEngine;

[Serializable]
public class guiGameFinished : GuiPage
{
    public _root me;
    public string nextPage;
    public string winTypeStr;

    public guiGameFinished(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
    {
        nextPage = string.Empty;
        winTypeStr = string.Empty;
        _x = xParam;
        _y = yParam;
        _width = widthParam;
        _height = heightParam;
        me = myRoot as _root;
    }

    public override void Display()
    {
        GUI.BeginGroup(new Rect(_x, _y, _width, _height));
        GUI.Label(new Rect(0, 0, 350, 135), string.Empty, "winMenu");
        int _legoY = 7;
        int _legoX = 125;
        // The result is drawn twice at the same spot, with the default label style and then with
        // whiteTitleText on top.
        GUI.Label(new Rect(40, _legoY + 40, _legoX, buttonHeight), winTypeStr);
        GUI.Label(new Rect(40, _legoY + 40, _legoX, buttonHeight), winTypeStr, "whiteTitleText");
        // Buttons sit to the right of the text: 125 + 40 + 15 = 180 with the defaults.
        _legoX += 40 + horizontalSeperation;
        if (GUI.Button(new Rect(_legoX, _legoY, buttonWidth, buttonHeight), "Back To Title"))
        {
            me.PlaySound(me.sndClickForward);
            _motionType = "ease";
            // The chosen action runs when the panel leaves the screen, not on the click.
            setWayPoint(-1000, 10);
            nextPage = "intro";
        }
        // No gap is added, so the second button sits directly below the first, at y 67.
        _legoY += buttonHeight;
        if (GUI.Button(new Rect(_legoX, _legoY, buttonWidth, buttonHeight), "Play Again?"))
        {
            me.PlaySound(me.sndClickForward);
            _motionType = "ease";
            setWayPoint(-1000, 10);
            nextPage = "restart";
        }
        GUI.EndGroup();
    }

    public virtual void winResult(string winStr)
    {
        winTypeStr = winStr;
    }

    public override void onStartMove()
    {
    }

    public override void onEndMove()
    {
    }

    public override void onExitScreen()
    {
        _root.gamePaused = false;
        _motionType = "spring";
        if (nextPage == "intro")
        {
            me.startNewGame();
            Application.LoadLevel("tic-tac-toe-intro001");
        }
        else if (nextPage == "restart")
        {
            _root.gamePaused = false;
            _root.gGameRestarted = true;
            me.startNewGame();
        }
        me.IntroUpdatesLayer1.removeItem(new System.Action(me.guiGameFinished.Update));
    }

    public override void onEnterScreen()
    {
    }
}
