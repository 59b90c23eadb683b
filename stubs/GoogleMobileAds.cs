// Stand-in for the mobile ads SDK's types that src/GoogleMobileAds/Common/INativeClients.cs names.
// Nothing here calls them; they exist so the ad client interfaces compile. No ad network is here.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
