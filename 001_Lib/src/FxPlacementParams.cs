/*
 * Serializable placement settings for one effect. Init turns a non-zero Angle given in degrees
 * into a cached unit direction, which DirX, DirY and AngleSet expose. Init must therefore run
 * after Angle is set and before those getters are read.
 */
using UnityEngine;

[System.Serializable]
public class FxPlacementParams
{
    public string   ActionState;
    public string   State;
    [FxObjectNameAttribute] public string   Fx;
    public string   Slot;
    public float    Scale = 1;
    public Vector2  Offset;
    public Vector2  Dimension;
    public bool     TimeBased = true;
    public float    Angle;
    public bool     DynamicScale;           // this is for status fx only

    bool            mAngleSet;
    float           mAngle;
    float           mDirX;
    float           mDirY;

    public bool TimeZeroOnHover;
    public bool UseAoESize;

    public void Init()
    {
        mAngleSet = false;
        // Angles within 0.01 degrees of zero leave AngleSet false and keep whatever direction was
        // cached before. For example, Angle 90 gives DirX of about 0 and DirY of 1.
        if (Mathf.Abs(Angle) > 0.01f)
        {
            mAngleSet = true;
            float angle = Angle * Mathf.Deg2Rad;
            mDirX = Mathf.Cos(angle);
            mDirY = Mathf.Sin(angle);
        }
    }

    public float DirX
    {
        get { return mDirX; }
    }

    public bool AngleSet
    {
        get { return mAngleSet; }
    }

    public float DirY
    {
        get { return mDirY; }
    }

    public static FxPlacementParams Create()
    {
        FxPlacementParams src = new FxPlacementParams();
        return src;
    }
}
