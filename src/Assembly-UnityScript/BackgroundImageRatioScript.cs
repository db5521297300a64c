/*
 * Scales this object vertically so a 4:3 background fits the device's aspect ratio. Start reads
 * the screen size once, treating the larger dimension as width, then multiplies the local Y scale
 * by device ratio over picture ratio.
 */
using System;
using UnityEngine;

[Serializable]
public class BackgroundImageRatioScript : MonoBehaviour
{

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
        ScreenHeight = Screen.height;
        ScreenWidth = Screen.width;
        print("ScreenHeight - ScreenWidth " + ScreenHeight + " " + ScreenWidth);
        // Swapping whenever height exceeds width makes the ratio the same in portrait and
        // landscape.
        if (!(ScreenHeight <= ScreenWidth))
        {
            ScreenHeight = Screen.width;
            ScreenWidth = Screen.height;
            print("Screen dimensions corrected!");
        }
        print("ScreenHeight - ScreenWidth " + ScreenHeight + " " + ScreenWidth);
        DeviceRatio = ScreenWidth / ScreenHeight;
        PicRatio = 1.3333334f;
        float wideWidth = Screen.width * 0.6666667f;
        float normalWidth = Screen.width * 0.75f;
        offset = (wideWidth - normalWidth) / 2;
        // For example, 1920 by 1080 gives 1.7778 / 1.3333 = 1.3333, so the Y scale grows by a
        // third.
        sizer = DeviceRatio / PicRatio;
        Vector3 scale = transform.localScale;
        scale.y = transform.localScale.y * sizer;
        transform.localScale = scale;
    }

    public virtual void Main()
    {
    }

    public BackgroundImageRatioScript()
    {
    }

    public float DeviceRatio;

    public float offset;

    public float PicRatio;

    public float sizer;

    public float ScreenHeight;

    public float ScreenWidth;
}
