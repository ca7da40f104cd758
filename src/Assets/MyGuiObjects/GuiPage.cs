/*
 * Base for screen-space GUI panels that glide toward a waypoint and raise hooks when motion starts
 * and ends and when the panel enters or leaves the screen. Each Update first moves the panel with
 * moveMe, then recomputes the remaining distance. It compares that distance with last frame's to
 * fire onStartMove and onEndMove, then tests the panel rectangle against the screen for the enter
 * and exit hooks, and finally calls Display. Subclasses draw in Display and act in the hooks, and
 * setWayPoint sets the target.
 */
using System;
using UnityEngine;

[Serializable]
public class GuiPage
{
    public bool _moving;
    private float _xOld;
    private float _yOld;
    public float _x;
    public float _y;
    public float _distX;
    public float _distY;
    private float _distXOld;
    private float _distYOld;
    public float _destX;
    public float _destY;
    private float _destXOld;
    private float _destYOld;
    public int _width;
    public int _height;
    public bool oldScreenVisibleBool;
    public bool screenVisibleBool;
    public string _motionType;
    public float goX;
    public float goY;
    public float frictionX;
    public float frictionY;
    public float ratioX;
    public float ratioY;
    public int buttonWidth;
    public int buttonHeight;
    public int verticalSeperation;
    public int horizontalSeperation;
    public int boxWidth;
    public int boxHeight;
    public int _textWidth;
    public int _textHeight;
    public int _easeXSpeed;
    public int _easeYSpeed;
    private bool objInit;

    public GuiPage()
    {
        _motionType = "ease";
        frictionX = 0.8f;
        frictionY = 0.8f;
        ratioX = 0.04f;
        ratioY = 0.04f;
        buttonWidth = 150;
        buttonHeight = 60;
        verticalSeperation = 15;
        horizontalSeperation = 15;
        boxWidth = 350;
        boxHeight = 350;
        _textWidth = 150;
        _textHeight = 50;
        _easeXSpeed = 8;
        _easeYSpeed = 8;
    }

    public virtual void Update()
    {
        // moveMe runs before _distX and _distY are recomputed, so ease motion uses last frame's
        // distance.
        moveMe();
        _distXOld = _distX;
        _distYOld = _distY;
        _distX = _destX - _x;
        _distY = _destY - _y;
        // Motion starts when the rounded summed distance goes from 0 to nonzero. X and Y are
        // summed, so gaps that cancel, such as +50 and -50, read as zero.
        if (Mathf.Round(Mathf.Abs(_distX + _distY)) > 0 && Mathf.Round(Mathf.Abs(_distXOld + _distYOld)) == 0)
        {
            _moving = true;
            onStartMove();
        }
        else if (!objInit && Mathf.Round(Mathf.Abs(_distX + _distY)) > 0)
        {
            _moving = true;
            onStartMove();
        }
        // Motion ends when the rounded change in summed distance is 0. With ease speed 8 a gap of
        // 3 shrinks to 2.625, a change of 0.375 that rounds to 0, so a move ends within about 4
        // pixels of the target.
        if (Mathf.Round(Mathf.Abs(_distX + _distY) - Mathf.Abs(_distXOld + _distYOld)) == 0 && _moving)
        {
            _moving = false;
            onEndMove();
        }
        oldScreenVisibleBool = screenVisibleBool;
        // The panel counts as off screen only when its whole rectangle lies beyond one edge.
        if (_x + _width < 0 || _x > Screen.width || _y + _height < 0 || _y > Screen.height)
            screenVisibleBool = false;
        else
            screenVisibleBool = true;
        if (!screenVisibleBool && oldScreenVisibleBool)
            onExitScreen();
        else if (screenVisibleBool && !oldScreenVisibleBool)
            onEnterScreen();
        Display();
        // Set after the first frame, so the second start test in Update only applies on the very
        // first Update.
        objInit = true;
    }

    public virtual void setWayPoint(int x, int y)
    {
        _destXOld = _destX;
        _destYOld = _destY;
        _destX = x;
        _destY = y;
        // Only the sums are compared, so a new waypoint whose |x+y| equals the old one does not
        // set _moving.
        if (Mathf.Abs(_destXOld + _destYOld) != Mathf.Abs(_destX + _destY))
            _moving = true;
    }

    public virtual void moveMe()
    {
        _xOld = _x;
        _yOld = _y;
        string motion = _motionType;
        if (motion == "instant")
        {
            _x = _destX;
            _y = _destY;
        }
        else if (motion == "ease")
        {
            // Ease covers 1/_easeXSpeed of the remaining gap each frame: with speed 8, a gap of
            // 800 moves 100, then 87.5, and so on.
            _x = _x + _distX / _easeXSpeed;
            _y = _y + _distY / _easeYSpeed;
        }
        else if (motion == "spring")
        {
            // Spring motion: velocity decays by the friction factor and gains ratio times the gap
            // each frame, so the panel overshoots and settles.
            goX = goX * frictionX + (_destX - _x) * ratioX;
            _x = _x + goX;
            goY = goY * frictionY + (_destY - _y) * ratioY;
            _y = _y + goY;
        }
        else if (motion == "linier")
        {
        }
    }

    public virtual void Display()
    {
    }

    public virtual void onStartMove()
    {
    }

    public virtual void onEndMove()
    {
    }

    public virtual void onExitScreen()
    {
    }

    public virtual void onEnterScreen()
    {
    }
}
