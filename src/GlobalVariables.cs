/*
 * Persistent singleton that holds game-wide state in static fields: on Awake it sets session
 * flags, loads or creates the saved unlockable and character-lock lists in PlayerPrefs, reads the
 * ad-removal purchase flag, and fills every price with a hard-coded default. Other scripts read
 * and write these statics directly, so the values are only valid after this Awake has run. The
 * instance reference is assigned last, once every field is initialised.
 */
using UnityEngine;

public class GlobalVariables : MonoBehaviour
{

    public static string applicationID;

    public static bool quitGame;

    /// <summary>
    /// One flag per badge, eight in all, all false until set elsewhere.
    /// </summary>
    public static bool[] badges = new bool[8];

    //inhouse stuff
    public static bool showInhouseStartInterstitial;

    //ostalo
    public static int selectedCharacterIndex;

    [SerializeField]
    public static int lastUnlockedCharacterIndex;

	public static bool unlockNewLevelWhenLastLevelPassed;

	/// <summary>
	/// Comma-separated string from PlayerPrefs split into entries; each entry is a string, not a
	/// bool.
	/// </summary>
	public static string[] unlockables;

	public static bool playLoadingDepart;

	public static bool playCharacterUnlockAnimation;

    /// <summary>
    /// Parallel to character slots; an entry equal to "nein" is treated as locked by the scan in
    /// Awake.
    /// </summary>
    [SerializeField]
    public static string[] characterLocks;

    //rema

    public static bool watchingVideoForPotion;

    public static bool watchingVideoForToolUnlock;

    public static bool watchingVideoForCharacter;

    public static int videoCharacterIndex;


    //kupovina
    public static bool allLevelsOwned;

    public static bool removeAdsOwned;

    public static bool allItemsOwned;

    public static bool fullGameOwned; 
    
    //igap kupovina
    
    public static string allLevelsPrice;

    public static string removeAdsPrice;

    public static string allItemsPrice;

    public static string fullGamePrice;

    public static string specialOfferPrice;

    public static string defaultAllLevelsPrice;

    public static string defaultRemoveAdsPrice;

    public static string defaultAllItemsPrice;

    public static string defaultFullGamePrice;

    public static string defaultSpecialOfferPrice;



    public static GlobalVariables globalVariables;

    private void Awake()
    {
        unlockNewLevelWhenLastLevelPassed = true;
        playCharacterUnlockAnimation = false;
		Input.multiTouchEnabled = false;
		playLoadingDepart = false;

		// On first run, 92 entries of "0" are created and saved as one comma-joined string, so
		// later runs rebuild the same 92-entry array by splitting on commas.
		if(!PlayerPrefs.HasKey("Unlockables")){
			unlockables = new string[92];

			for (int i = 0; i < unlockables.Length; i++) {
				unlockables[i] = "0";
			}

			PlayerPrefs.SetString("Unlockables", string.Join(",", unlockables));
		}else{
			unlockables = PlayerPrefs.GetString ("Unlockables").Split(',');
		}

        // Keeps this object and its statics alive across scene loads.
        DontDestroyOnLoad(gameObject);
		applicationID = "com.SyvoTor.EyeClinicDoctorGames";

        //postavka karaktera
        if (!PlayerPrefs.HasKey("Karakteri"))
        {
           
            // First run saves ten entries with only slots 0 and 1 not set to "nein".
            PlayerPrefs.SetString("Karakteri", "ja,ja,nein,nein,nein,nein,nein,nein,nein,nein");

            characterLocks = "ja,ja,nein,nein,nein,nein,nein,nein,nein,nein".Split(new char[] { ',' }); //samo prvi i drugi otkljucani

            lastUnlockedCharacterIndex = 0;
        }
        else
        {
            characterLocks = PlayerPrefs.GetString("Karakteri").Split(new char[] { ',' });

            // The last unlocked index is one before the first "nein": with the default string the
            // first "nein" is at 2, giving 1; a leading "nein" gives -1, and with no "nein" the
            // field keeps its previous value.
            for (int i = 0; i < characterLocks.Length; i++) {

                if (characterLocks[i] == "nein") {

                    lastUnlockedCharacterIndex = i - 1;

                    Debug.Log(i);

                    break;
                }
            }
        }

        

        //RemoveAds externi
        if (!PlayerPrefs.HasKey("nemareklama"))
        {

            removeAdsOwned = false;
            PlayerPrefs.SetString("nemareklama", "0");
        }
        else if (PlayerPrefs.GetString("nemareklama") == "tacno")
        {
            removeAdsOwned = true;
        }
        else
        {
            removeAdsOwned = false;
        }

        selectedCharacterIndex = 0;

        // These three are reset every launch and are not read from PlayerPrefs here.
        allLevelsOwned = false;
        allItemsOwned = false;
        fullGameOwned = false;

        defaultAllItemsPrice = "$1.99";

        defaultAllLevelsPrice = "$2.99";

        defaultRemoveAdsPrice = "$1.99";

        defaultFullGamePrice = "$3.99";

        defaultSpecialOfferPrice = "$2.99";

        // Displayed prices start as the defaults each launch.
        allItemsPrice = defaultAllItemsPrice;

        allLevelsPrice = defaultAllLevelsPrice;

        removeAdsPrice = defaultRemoveAdsPrice;

        fullGamePrice = defaultFullGamePrice;

        specialOfferPrice = defaultSpecialOfferPrice;

        watchingVideoForPotion = false;

        watchingVideoForToolUnlock = false;

        quitGame = false;

        showInhouseStartInterstitial = false;

        globalVariables = this;
    }

    /// <summary>
    /// The message argument is ignored; this turns off Unity's global logger for all later Debug
    /// calls.
    /// </summary>
    public void DisableLog(string msg){
        Debug.logger.logEnabled = false;
    }
}
