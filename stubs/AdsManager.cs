// Stand-in for the game's ad network manager: there is no ad network here, so no rewarded video is
// ever available.
public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public bool IsVideoRewardAvailable()
    {
        return false;
    }
}
