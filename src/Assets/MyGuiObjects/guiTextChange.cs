/*
 * Text panel that changes its text by sliding out and back. setText stores the new text and sets a
 * flag. Once the panel is not moving, Display calls moveOut, which eases it toward the moving
 * destination. onEndMove then swaps in the new text and springs the panel back to the resting
 * destination. Both destinations have to be set with SetRestingDestination and
 * SetMovingDestination before setText is used.
 */
using System;
using UnityEngine;

[Serializable]
public class guiTextChange : GuiPage
{
    public _root me;
    public string newText;
    public string currentText;
    public float restingDestX;
    public float restingDestY;
    public float movingDestX;
    public float movingDestY;
    private bool moveOutActivated;
    public bool restingState;
    public bool setTextActivated;

    public guiTextChange(object myRoot, int xParam, int yParam, int widthParam, int heightParam)
    {
        newText = string.Empty;
        currentText = string.Empty;
        restingState = true;
        _x = xParam;
        _y = yParam;
        _width = widthParam;
        _height = heightParam;
        me = myRoot as _root;
    }

    public override void Display()
    {
        GUI.BeginGroup(new Rect(_x, _y, _width, _height));
        int _legoY = 20;
        int _legoX = 20;
        GUI.Label(new Rect(_legoX, _legoY + 10, _textWidth, _textHeight), currentText);
        GUI.Label(new Rect(_legoX, _legoY + 10, _textWidth, _textHeight), currentText, "whiteTitleText");
        // Waiting for _moving to clear means a change requested mid-move begins after the current
        // move ends.
        if (!_moving && setTextActivated)
        {
            setTextActivated = false;
            moveOut();
        }
        GUI.EndGroup();
    }

    public virtual void SetRestingDestination(int xParam, int yParam)
    {
        restingDestX = xParam;
        restingDestY = yParam;
    }

    public virtual void SetMovingDestination(int xParam, int yParam)
    {
        movingDestX = xParam;
        movingDestY = yParam;
    }

    public virtual void setText(string textVal)
    {
        setTextActivated = true;
        newText = textVal;
    }

    public virtual void moveOut()
    {
        moveOutActivated = true;
        restingState = false;
        _motionType = "ease";
        setWayPoint((int)movingDestX, (int)movingDestY);
    }

    public override void onStartMove()
    {
    }

    public override void onEndMove()
    {
        // The flag tells the end of the outbound move from the end of the return, which also
        // raises onEndMove but must not swap the text again.
        if (moveOutActivated)
        {
            moveOutActivated = false;
            currentText = newText;
            _motionType = "spring";
            setWayPoint((int)restingDestX, (int)restingDestY);
        }
    }

    public override void onExitScreen()
    {
    }

    public override void onEnterScreen()
    {
    }
}
