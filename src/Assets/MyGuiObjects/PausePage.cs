/*
 * Pause menu panel with Resume, Restart, Back To Title and Quit buttons. A click plays a sound,
 * stores the choice in nextPage and eases the panel off to the left. The choice is acted on only
 * in onExitScreen, once the panel has left the screen. After that it unpauses, switches to spring
 * motion and removes its own Update from the root's layer-3 update engine.
 */
using System;
using UnityEngine;

[Serializable]
public class PausePage : GuiPage
{
    public _root me;
    public string nextPage;

    public PausePage(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
    {
        nextPage = string.Empty;
        _x = xParam;
        _y = yParam;
        _width = widthParam;
        _height = heightParam;
        me = myRoot as _root;
    }

    public override void Display()
    {
        GUI.BeginGroup(new Rect(_x, _y, _width, _height));
        GUI.Box(new Rect(0, 0, boxWidth, boxHeight), string.Empty);
        // _legoY advances by button height plus gap, so with the defaults the buttons stack at y
        // 30, 105, 180 and 255.
        int _legoY = 30;
        int _legoX = 150;
        GUI.Label(new Rect(20, _legoY, 56, 254), string.Empty, "pauseGameTitle");
        if (GUI.Button(new Rect(_legoX, _legoY, buttonWidth, buttonHeight), "Resume"))
        {
            me.PlaySound(me.sndClickBack);
            _motionType = "ease";
            // An x of -1000 carries the panel fully off screen, and that exit is what runs the
            // chosen action; y keeps it vertically centred.
            setWayPoint(-1000, Screen.height / 2 - boxHeight / 2);
            nextPage = "resume";
        }
        _legoY += buttonHeight + verticalSeperation;
        if (GUI.Button(new Rect(_legoX, _legoY, buttonWidth, buttonHeight), "Restart"))
        {
            me.PlaySound(me.sndClickBack);
            _motionType = "ease";
            setWayPoint(-1000, Screen.height / 2 - boxHeight / 2);
            nextPage = "restart";
        }
        _legoY += buttonHeight + verticalSeperation;
        if (GUI.Button(new Rect(_legoX, _legoY, buttonWidth, buttonHeight), "Back To Title"))
        {
            me.PlaySound(me.sndClickBack);
            _motionType = "ease";
            setWayPoint(-1000, Screen.height / 2 - boxHeight / 2);
            nextPage = "intro";
        }
        _legoY += buttonHeight + verticalSeperation;
        if (GUI.Button(new Rect(_legoX, _legoY, buttonWidth, buttonHeight), "Quit"))
        {
            me.PlaySound(me.sndClickForward);
            _motionType = "ease";
            setWayPoint(-1000, Screen.height / 2 - boxHeight / 2);
            nextPage = "quit";
        }
        GUI.EndGroup();
    }

    public override void onStartMove()
    {
    }

    public override void onEndMove()
    {
    }

    public override void onExitScreen()
    {
        // Clearing the pause here lets the info bar draw its pause button again.
        _root.gamePaused = false;
        _motionType = "spring";
        if (nextPage == "resume")
        {
        }
        else if (nextPage == "intro")
        {
            me.startNewGame();
            Application.LoadLevel("tic-tac-toe-intro001");
        }
        else if (nextPage == "quit")
            Application.Quit();
        else if (nextPage == "restart")
        {
            _root.gHumanSelectsNext = true;
            _root.gGameRestarted = true;
            me.startNewGame();
        }
        // Delegates over the same target and method compare equal, so this new Action matches the
        // entry the info bar's pause button added to layer 3.
        me.IntroUpdatesLayer3.removeItem(new System.Action(me.guiPausePage.Update));
    }

    public override void onEnterScreen()
    {
    }
}
