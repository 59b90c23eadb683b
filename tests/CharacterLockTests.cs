/*
 * Builds an inactive "Character" object with a "LockImage" child, adds CharacterLock with a given
 * lockType and then activates it. The tests check that UnlockCharacter hides that child and resets
 * lockType to 0 for types 1 and 2 but leaves type 3 untouched. They also check that clicking a
 * type 2 lock throws nothing and leaves it locked, since the AdsManager here never has a rewarded
 * video.
 */
using UnityEngine;
using Xunit;

public class CharacterLockTests : EngineTest
{
    CharacterLock Lock(int lockType)
    {
        GameObject root = Root("Character");
        GameplayScene.Child("LockImage", root);
        CharacterLock characterLock = root.AddComponent<CharacterLock>();
        characterLock.lockType = lockType;
        // Activated only after lockType is set, so Awake and OnEnable already see the chosen type.
        root.SetActive(true);
        return characterLock;
    }

    [Fact]
    public void UnlockCharacterHidesTheLockAndClearsOnlyTypesOneAndTwo()
    {
        foreach (int lockType in new[] { 1, 2 })
        {
            CharacterLock characterLock = Lock(lockType);
            characterLock.UnlockCharacter();
            Assert.False(characterLock.transform.Find("LockImage").gameObject.activeSelf);
            Assert.Equal(0, characterLock.lockType);
        }

        CharacterLock other = Lock(3);
        other.UnlockCharacter();
        Assert.True(other.transform.Find("LockImage").gameObject.activeSelf);
        Assert.Equal(3, other.lockType);
    }

    [Fact]
    public void ClickingAVideoLockAsksTheAdsManager()
    {
        CharacterLock characterLock = Lock(2);

        Assert.Null(Record.Exception(characterLock.CharacterClicked));
        Assert.Equal(2, characterLock.lockType);
    }
}
