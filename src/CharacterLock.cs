/*
 * Keeps a character's lock state as an integer and hides the child "LockImage" when the character
 * is unlocked; clicking a type 2 lock checks whether a reward video is available.
 */
using UnityEngine;
using UnityEngine.UI;

// Đây là script cho menu chính, đơn giản là mở khóa nhân vật
public class CharacterLock : MonoBehaviour {
    public int lockType;
    public int lockIndex;
    public GameObject timerHolder;
    public Text timerText;

    void Start(){
    }

    /// <summary>
    /// Lock types 1 and 2 both become 0 and hide the lock image; any other value changes nothing.
    /// </summary>
    public void UnlockCharacter(){
        if (lockType == 2) {
            transform.Find("LockImage").gameObject.SetActive(false);
            lockType = 0;
        }
        if (lockType == 1) {
            lockType = 0;
            transform.Find("LockImage").gameObject.SetActive(false);
        }
    }

    public void CharacterClicked(){
        if (lockType == 2) {
            // Only lock type 2 makes this check.
            AdsManager.Instance.IsVideoRewardAvailable();
        }
        if (lockType == 1) {
        }
    }
}
