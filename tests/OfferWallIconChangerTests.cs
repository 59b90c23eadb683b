/*
 * Tests OfferWallIconChanger, which shows one texture after another on a RawImage and wraps around
 * to the start. It uses the bundled listOfIcons unless CrossPromotion reports that it is online
 * and has data, and in that case it uses each appIcon in ListGamesOfferWall. CrossPromotion's
 * state is static, so the constructor resets it for every test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OfferWallIconChangerTests : EngineTest
{
    readonly Texture[] icons = { new Texture { name = "A" }, new Texture { name = "B" } };
    readonly GameObject root;
    readonly RawImage image;

    public OfferWallIconChangerTests()
    {
        // Static flags and the list persist between tests, so each test begins offline with no
        // downloaded games.
        CrossPromotion.internetOn = CrossPromotion.hasData = false;
        CrossPromotion.ListGamesOfferWall.Clear();
        root = Root("OfferWallIcon");
        image = root.AddComponent<RawImage>();
        root.AddComponent<OfferWallIconChanger>().listOfIcons = icons;
    }

    // From the first frame, one icon every 3 s (180 frames).
    void AssertShownInTurn(params Texture[] expected)
    {
        // The first icon is shown after one frame; every later icon follows 180 frames after the
        // one before it.
        Time.RunFrames(1);
        foreach (Texture icon in expected)
        {
            Assert.Same(icon, image.texture);
            Time.RunFrames(180);
        }
    }

    [Fact]
    public void BundledIconsShowInTurnAndWrap()
    {
        root.SetActive(true);

        AssertShownInTurn(icons[0], icons[1], icons[0]);
    }

    [Fact]
    public void DownloadedIconsShowWhenOnlineWithData()
    {
        Texture[] downloaded = { new Texture { name = "C" }, new Texture { name = "D" } };
        foreach (Texture icon in downloaded)
        {
            CrossPromotion.ListGamesOfferWall.Add(new CrossPromotion.OfferWallGame { appIcon = icon });
        }
        // Both flags are set, so the changer takes its icons from the downloaded list rather than
        // the bundled one.
        CrossPromotion.internetOn = CrossPromotion.hasData = true;

        root.SetActive(true);

        AssertShownInTurn(downloaded[0], downloaded[1], downloaded[0]);
    }

    [Fact]
    public void OnEnableStartsAgainFromTheFirstIcon()
    {
        root.SetActive(true);
        AssertShownInTurn(icons[0], icons[1]);

        root.SetActive(false);
        // Reactivating the object shows the first icon again at once, before any frame runs, and
        // the timing restarts from that point.
        root.SetActive(true);

        Assert.Same(icons[0], image.texture);
        AssertShownInTurn(icons[0], icons[1], icons[0]);
    }
}
