/*
 * Static helpers that cache the system language and the screen aspect on first read. Extension
 * methods turn world or screen points into offsets in the coordinate space of the "[UI]"
 * RectTransform, with the screen centre at (0,0).
 */
using UnityEngine;

public static class SellerioKit
{
    static bool isenglish;
    static bool firstloadenglish =true;
    static bool firstloadratio = true;
    static float hwratio;
    static Vector2 uisize;

    public static bool IFEnglish
    {
        get
        {
            if (firstloadenglish)
            {
                // Any language other than the three Chinese values counts as English.
                isenglish = Application.systemLanguage != SystemLanguage.Chinese && Application.systemLanguage != SystemLanguage.ChineseSimplified && Application.systemLanguage != SystemLanguage.ChineseTraditional;
                firstloadenglish = false;
            }
            return isenglish;
        }
    }

    public static float Ratio
    {
        get 
        {
            if (firstloadratio)
            {
                // Cast to float before dividing, so 1920x1080 gives 1.777… instead of 1. The value
                // is computed once, so later resolution changes are not seen.
                hwratio = (float)Screen.width / Screen.height;
                firstloadratio = false;
            }
            return hwratio;
        }
    }

    static Vector2 UISize
    {
        get
        {
            // A zero width counts as "not read yet", so the "[UI]" object is searched for on every
            // call until it reports a nonzero width.
            if (uisize.x == 0)
            { uisize = GameObject.Find("[UI]").GetComponent<RectTransform>().sizeDelta; }
            return uisize;
        }
    }

    public static Vector2 WorldToUgui(this Vector3 position)
    {
        Vector2 temp = Camera.main.WorldToScreenPoint(position);
        Vector2 tempPosition;
        // Screen.width / 2 is integer division. With a 1920x1080 screen and a 1280x720 UI, screen
        // point (1440,810) gives (480,270), which scales to (320,180).
        tempPosition.x = temp.x - Screen.width / 2;
        tempPosition.y = temp.y - Screen.height / 2;

        Vector2 position_;
        position_.x = tempPosition.x / Screen.width * UISize.x;
        position_.y = tempPosition.y / Screen.height * UISize.y;
        return position_;

    }

    public static Vector2 ScreenToUgui(this Vector3 position)
    {
        // The Vector2 conversion drops z.
        Vector2 temp = position;
        Vector2 tempPosition;
        tempPosition.x = temp.x - Screen.width / 2;
        tempPosition.y = temp.y - Screen.height / 2;

        Vector2 position_;
        position_.x = tempPosition.x / Screen.width * UISize.x;
        position_.y = tempPosition.y / Screen.height * UISize.y;
        return position_;

    }


}
