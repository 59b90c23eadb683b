// Stand-in for the cross-promotion service, which downloads other games' offer-wall entries from
// its server. No server is reached here: the flags stay false and the list empty until a caller
// sets them.
using System.Collections.Generic;
using UnityEngine;

public class CrossPromotion
{
    public static bool internetOn;
    public static bool hasData;
    public static List<OfferWallGame> ListGamesOfferWall = new List<OfferWallGame>();

    public class OfferWallGame
    {
        public Texture appIcon;
    }
}
