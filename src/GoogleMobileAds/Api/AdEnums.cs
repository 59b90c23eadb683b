/*
 * Declares public enums for the ad plugin: user gender, the screen anchor positions for an ad, and
 * native ad kinds.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public enum NativeAdType
    {
        CustomTemplate,
    }
}
