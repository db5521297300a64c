using System;
using Boo.Lang.Runtime;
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
        print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ScreenHeight - ScreenWidth ", ScreenHeight), " "), ScreenWidth));
        if (!(ScreenHeight <= ScreenWidth))
        {
            ScreenHeight = Screen.width;
            ScreenWidth = Screen.height;
            print("Screen dimensions corrected!");
        }
        print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ScreenHeight - ScreenWidth ", ScreenHeight), " "), ScreenWidth));
        DeviceRatio = (ScreenWidth + 0f) / (ScreenHeight + 0f);
        PicRatio = 1.3333334f;
        float width3 = (Screen.width + 0f) * 0.6666667f;
        float width2 = (Screen.width + 0f) * 0.75f;
        offset = (width3 - width2) / 2;
        sizer = DeviceRatio / PicRatio;
        float num = transform.localScale.y * sizer;
        Vector3 vector = transform.localScale;
        vector.y = num;
        transform.localScale = vector;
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
