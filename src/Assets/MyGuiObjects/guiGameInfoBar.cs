/*
 * Top bar built from left, middle and right pieces spanning the screen width, with a pause button
 * that is live only while the game is not paused. Pressing it pauses the game, sends the pause
 * page to the screen centre and registers that page's Update in layer 3, so the page starts moving
 * and drawing. When the bar itself finishes a move, it registers the two score panels and the
 * next-player panel in layer 2.
 */
using System;
using UnityEngine;

[Serializable]
public class guiGameInfoBar : GuiPage
{
    public _root me;
    public string nextPage;
    public string winTypeStr;

    public guiGameInfoBar(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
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
        GUI.Label(new Rect(0, 0, 40, 60), string.Empty, "infoBarLeft");
        GUI.Label(new Rect(Screen.width - 40, 0, 40, 60), string.Empty, "infoBarRight");
        // The middle piece starts at 39 and is Screen.width - 77 wide, so it overlaps the 40-pixel
        // caps by one pixel on the left and two on the right.
        GUI.Label(new Rect(39, 0, Screen.width - 77, 60), string.Empty, "infoBarMiddle");
        // The deactivated image is always drawn; while the game is not paused, the live button is
        // drawn over it in the same rectangle.
        GUI.Label(new Rect(5, 5, 100, buttonHeight), string.Empty, "smallButtonDeactivated");
        if (!_root.gamePaused)
            if (GUI.Button(new Rect(5, 5, 100, buttonHeight), string.Empty, "smallButton"))
            {
                me.PlaySound(me.sndClickForward);
                _root.gamePaused = true;
                me.guiPausePage.setWayPoint(Screen.width / 2 - boxWidth / 2, Screen.height / 2 - boxHeight / 2);
                me.IntroUpdatesLayer3.AddObject(new System.Action(me.guiPausePage.Update), new UnityScript.Lang.Array());
            }
        GUI.EndGroup();
    }

    public override void onStartMove()
    {
    }

    public override void onEndMove()
    {
        // AddObject skips delegates already present, so a repeated end of move registers these
        // panels only once.
        me.IntroUpdatesLayer2.AddObject(new System.Action(me.guiP1Score.Update), new UnityScript.Lang.Array());
        me.IntroUpdatesLayer2.AddObject(new System.Action(me.guiP2Score.Update), new UnityScript.Lang.Array());
        me.IntroUpdatesLayer2.AddObject(new System.Action(me.guiNextPlayer.Update), new UnityScript.Lang.Array());
    }

    public override void onExitScreen()
    {
    }

    public override void onEnterScreen()
    {
    }
}
