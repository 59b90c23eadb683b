/*
 * Runs GlobalVariables on a freshly activated object and checks what that activation does with
 * PlayerPrefs. With nothing saved, it writes default unlockable, character and ad strings and sets
 * fixed prices. With values already saved, it reads them back into its static fields. A last test
 * checks that DisableLog silences Debug.Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GlobalVariablesTests : EngineTest
{
    GlobalVariables Run()
    {
        GameObject root = Root("GlobalVariables");
        GlobalVariables settings = root.AddComponent<GlobalVariables>();
        root.SetActive(true);
        return settings;
    }

    [Fact]
    public void FirstRunSavesTheDefaultsAndSetsTheDefaultPrices()
    {
        Run();

        Assert.Equal(string.Join(",", Enumerable.Repeat("0", 92)), PlayerPrefs.GetString("Unlockables"));
        Assert.Equal(92, GlobalVariables.unlockables.Length);
        Assert.Equal("ja,ja,nein,nein,nein,nein,nein,nein,nein,nein", PlayerPrefs.GetString("Karakteri"));
        Assert.Equal(new[] { "ja", "ja" }, GlobalVariables.characterLocks.Take(2));
        Assert.Equal("0", PlayerPrefs.GetString("nemareklama"));
        Assert.False(GlobalVariables.removeAdsOwned);
        Assert.Equal(("$1.99", "$2.99", "$1.99", "$3.99", "$2.99"), (GlobalVariables.allItemsPrice, GlobalVariables.allLevelsPrice, GlobalVariables.removeAdsPrice, GlobalVariables.fullGamePrice, GlobalVariables.specialOfferPrice));
    }

    [Fact]
    public void LaterRunReadsTheSavedValuesBack()
    {
        // Saved before Run, so activation finds these keys and reads them instead of writing the
        // defaults.
        PlayerPrefs.SetString("Unlockables", "1,0,1");
        PlayerPrefs.SetString("Karakteri", "ja,ja,ja,nein,nein");
        PlayerPrefs.SetString("nemareklama", "tacno");

        Run();

        Assert.Equal(new[] { "1", "0", "1" }, GlobalVariables.unlockables);
        // The saved character string has three "ja" entries at indexes 0 to 2, so the last
        // unlocked index is 2.
        Assert.Equal(2, GlobalVariables.lastUnlockedCharacterIndex);
        Assert.True(GlobalVariables.removeAdsOwned);

        // Only the saved "tacno" counted as owned above; "1" gives false here.
        PlayerPrefs.SetString("nemareklama", "1");
        Run();
        Assert.False(GlobalVariables.removeAdsOwned);
    }

    [Fact]
    public void DisableLogStopsDebugLogOutput()
    {
        GlobalVariables settings = Run();
        try
        {
            Assert.Equal("shown", Output(() => Debug.Log("shown")).Trim());
            settings.DisableLog("");
            Assert.Empty(Output(() => Debug.Log("hidden")));
        }
        finally
        {
            // Debug.logger is static and shared by every test, so logging is switched back on even
            // when an assertion fails.
            Debug.logger.logEnabled = true;
        }
    }
}
