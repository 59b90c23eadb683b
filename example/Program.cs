using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One gameplay scene, as the engine loads it: its objects are built inactive and their fields
/// filled as the scene saves them; activating root then runs their Awake and OnEnable.
/// </summary>
public class GameplayScene
{
    public readonly GameObject root = new GameObject("Scene");
    // Keeps the germ prefab out of play, as an asset is.
    public readonly GameObject prefabs = new GameObject("Prefabs");
    public readonly SoundManager soundManager;
    public readonly MouthBacteriaItemGameManager game;

    public GameplayScene(int germsToSquash)
    {
        root.SetActive(false);
        prefabs.SetActive(false);
        Add<GlobalVariables>("GlobalVariables", root);

        soundManager = Add<SoundManager>("SoundManager", root);
        soundManager.boneMatchedSound = Add<AudioSource>("BoneMatchedSound", soundManager.gameObject);
        soundManager.gameplayMusic = Add<AudioSource>("Music", soundManager.gameObject);
        soundManager.musicOnSprite = new Sprite { name = "MusicOn" };
        soundManager.musicOffSprite = new Sprite { name = "MusicOff" };

        MenuManager menu = Add<MenuManager>("Canvas", root);
        menu.soundButton = Child("SoundButton", menu.gameObject);
        Add<Image>("Icon", menu.soundButton);

        LevelManager levelManager = Add<LevelManager>("LevelManager", root);
        levelManager.phaseQuestsCount = new[] { 1 };
        levelManager.phaseQuestsCompleted = new int[1];
        levelManager.successParticleHolder = Add<ParticleSystem>("SuccessParticles", levelManager.gameObject).gameObject;

        HoldItemOverItem mouthItem = Item("MouthItem", root);
        game = Add<MouthBacteriaItemGameManager>("MouthBacteriaGame", Child("MouthGame", root));
        game.rootObjectsForBacterias = Child("Bacterias", game.gameObject);
        game.topLeftBorderForBacteriaCreation = Child("TopLeftBorder", game.gameObject);
        game.topLeftBorderForBacteriaCreation.GetComponent<RectTransform>().anchoredPosition = new Vector2(-200, 150);
        game.bottomRightBorderForBacteriaCreation = Child("BottomRightBorder", game.gameObject);
        game.bottomRightBorderForBacteriaCreation.GetComponent<RectTransform>().anchoredPosition = new Vector2(200, -150);
        game.minBacteriaCreationTime = 0.5f;
        game.maxBacteriaCreationTime = 1.5f;
        game.minBacteriaAnimationSpeed = 0.8f;
        game.maxBacteriaAnimationSpeed = 1.2f;
        game.pointsForLevelComplete = germsToSquash;

        // Saved visible, since no animation curve sets it here.
        Bacteria germ = Add<Bacteria>("Bacteria", prefabs);
        germ.gameObject.tag = "Bacteria";
        germ.visible = true;
        Child("Center", Add<Animator>("Body", germ.gameObject).gameObject);
        game.bacterias = new[] { germ.gameObject };

        game.parentItem = game.item1 = mouthItem;
        game.item2 = Item("TeethItem", root);
        game.subitem = Item("MouthGermsSubitem", mouthItem.gameObject).gameObject;
        game.checkMark = Add<Animator>("CheckMark", game.subitem).gameObject;
        GameObject closeButton = Child("CloseButton", game.gameObject);
        closeButton.SetActive(false);
        game.closeButtonFinishedAnimationHolder = Add<Animator>("CloseButtonFinished", closeButton).gameObject;
        game.closeButtonFinishedAnimationHolder.SetActive(false);
        game.bacteriasNumberHolder = Add<Text>("Counter", game.gameObject);
        game.bacteriasNumberHolder.text = germsToSquash.ToString();
    }

    /// <summary>
    /// Starts the round and taps each germ once as it appears, until the round is complete or a
    /// minute of game time has passed; afterTap gets the counter's text.
    /// </summary>
    public void PlayRound(Action<string> afterTap)
    {
        game.StartGame();
        HashSet<Transform> tapped = new HashSet<Transform>();
        for (int frame = 0; frame < 60 * 60 && game.points < game.pointsForLevelComplete; frame++)
        {
            Time.RunFrames(1);
            foreach (Transform germ in game.rootObjectsForBacterias.transform)
            {
                if (tapped.Add(germ))
                {
                    germ.gameObject.SendMessage("OnMouseDown");
                    afterTap(game.bacteriasNumberHolder.text);
                }
            }
        }
    }

    public static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    public static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        return Child(name, parent).AddComponent<T>();
    }

    // An item with one part still to do.
    static HoldItemOverItem Item(string name, GameObject parent)
    {
        HoldItemOverItem item = Add<HoldItemOverItem>(name, parent);
        item.itemsDone = new List<bool> { false };
        item.finishedUsingItemMarkHolder = Add<Animator>("DoneMark", item.gameObject).gameObject;
        return item;
    }
}

/// <summary>
/// Plays the engine's part: loads the scene, starts the germ round and taps each germ as it
/// appears, then tells how the round ended. Exits 1 when the round does not complete.
/// </summary>
static class Program
{
    static int Main()
    {
        GameplayScene scene = new GameplayScene(5);
        scene.root.SetActive(true);
        Time.RunFrames(1);
        scene.soundManager.OnLevelWasLoaded(2);
        Console.WriteLine("Level 2 loaded; music playing: " + SoundManager.IsSoundPlaying("Music"));

        scene.PlayRound(left => Console.WriteLine("Germ tapped; left: " + left));
        Time.RunFrames(60);

        Console.WriteLine("Quests completed in phase " + LevelManager.levelManager.currentPhase + ": " + LevelManager.levelManager.phaseQuestsCompleted[LevelManager.levelManager.currentPhase]);
        Console.WriteLine("Success particles played: " + LevelManager.levelManager.successParticleHolder.GetComponent<ParticleSystem>().isPlaying);
        return scene.game.points >= scene.game.pointsForLevelComplete ? 0 : 1;
    }
}
