/*
 * Tests the mouth-germ tapping round: germs spawn as children of the game's
 * rootObjectsForBacterias object, taps reach them through OnMouseDown or BacteriaClicked, and each
 * counted tap lowers the number shown in bacteriasNumberHolder. Reaching zero finishes the round,
 * which plays a sound, the squash and done animations, shows the close button, adds to quest
 * progress and, once the phase is complete, plays success particles. The tests drive time with
 * Time.RunFrames at 60 frames per second. Germs and SquashOne are the shared helpers; the number
 * given to LoadScene picks the scene each test starts from.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MouthBacteriaRoundTests : EngineTest
{
    /// <summary>
    /// Lists the germs in child order of the spawn root, so a germ destroyed by a restart no longer
    /// appears and the count reflects only live germs.
    /// </summary>
    static GameObject[] Germs(MouthBacteriaItemGameManager game)
    {
        return game.rootObjectsForBacterias.transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
    }

    // Spawns one germ at once and taps it.
    static void SquashOne(MouthBacteriaItemGameManager game)
    {
        game.CreateOneBacteria();
        // Relies on the newly spawned germ being the last child of the spawn root.
        Germs(game).Last().SendMessage("OnMouseDown");
    }

    [Fact]
    public void RoundPlaysFromStartGameToCompletion()
    {
        GameplayScene scene = LoadScene(3);
        MouthBacteriaItemGameManager game = scene.game;
        List<string> counts = new List<string>();

        // Each text the counter shows during the round is appended to counts.
        scene.PlayRound(counts.Add);

        // Three counted taps take the displayed number from 3 down one at a time, so the recorded
        // texts are 2, 1 and 0.
        Assert.Equal(new[] { "2", "1", "0" }, counts);
        Assert.True(scene.soundManager.boneMatchedSound.isPlaying);
        Assert.All(Germs(game), germ => Assert.Equal("MouthBacteriaSquashed", germ.transform.GetChild(0).GetComponent<Animator>().playedState));
        Assert.True(game.subitem.GetComponent<HoldItemOverItem>().CheckIfAllSubitemsAreDone());
        Assert.True(game.parentItem.CheckIfAllItemsAreFinished());
        Assert.Equal("ItemDoneAnimation", game.checkMark.GetComponent<Animator>().playedState);
        Assert.Equal("ItemDoneAnimation", game.parentItem.finishedUsingItemMarkHolder.GetComponent<Animator>().playedState);
        Assert.Equal(1, LevelManager.levelManager.phaseQuestsCompleted[0]);
        Assert.True(game.closeButtonFinishedAnimationHolder.activeSelf && game.closeButtonFinishedAnimationHolder.transform.parent.gameObject.activeSelf);
        Assert.True(LevelManager.levelManager.successParticleHolder.GetComponent<ParticleSystem>().isPlaying);

        // No germ spawns once the round is complete.
        Time.RunFrames(60 * 5);
        Assert.Equal(3, Germs(game).Length);
    }

    [Fact]
    public void ATapCountsOnceOnlyOnAVisibleGermAndNeverPastTheTarget()
    {
        MouthBacteriaItemGameManager game = LoadScene(2).game;
        for (int i = 0; i < 3; i++)
        {
            game.CreateOneBacteria();
        }
        GameObject[] germs = Germs(game);

        // A tap on a germ whose visible flag is false must not score, so points stay 0.
        germs[0].GetComponent<Bacteria>().visible = false;
        germs[0].SendMessage("OnMouseDown");
        Assert.Equal(0, game.points);

        germs[1].SendMessage("OnMouseDown");
        // The second tap on the same germ does not score again.
        germs[1].SendMessage("OnMouseDown");
        Assert.Equal(1, game.points);
        Assert.Equal("1", game.bacteriasNumberHolder.text);

        // BacteriaClicked is called directly here and counts like a tap, bringing points to the
        // target of 2.
        germs[2].GetComponent<Bacteria>().BacteriaClicked();
        // Points stay at 2: the target is already reached, and this germ is still marked not
        // visible.
        germs[0].GetComponent<Bacteria>().BacteriaClicked();
        Assert.Equal(2, game.points);
        Assert.Equal("0", game.bacteriasNumberHolder.text);
        // Reaching zero adds to the phase quest count once, even though a further click followed.
        Assert.Equal(1, LevelManager.levelManager.phaseQuestsCompleted[0]);
    }

    [Fact]
    public void ARestartDestroysTheGermsLeftAndLeavesOneSpawnScheduled()
    {
        MouthBacteriaItemGameManager game = LoadScene(5).game;
        // Equal minimum and maximum make every spawn delay exactly 5 s, so the spawns scheduled by
        // the two calls below fall due at a known time.
        game.minBacteriaCreationTime = game.maxBacteriaCreationTime = 5;
        game.CreateOneBacteria();
        game.CreateOneBacteria();

        game.StartGame();
        // 12 frames is 0.2 s, well before the restart's first spawn at 1.1 s, so an empty root
        // shows that the restart destroyed the two existing germs.
        Time.RunFrames(12);
        Assert.Empty(Germs(game));

        // The restart's first germ comes 1.1 to 2.1 s in, its next 5 s later; the two spawns
        // pending from before, due at 5 s, are cancelled.
        Time.RunFrames(60 * 5);
        Assert.Single(Germs(game));
    }

    [Fact]
    public void SpawnsStayBetweenTheMarkers()
    {
        MouthBacteriaItemGameManager game = LoadScene(5).game;
        // Fifty spawns give the random placement enough samples to hit the edges of the allowed
        // area.
        for (int i = 0; i < 50; i++)
        {
            game.CreateOneBacteria();
        }

        Assert.All(Germs(game), germ =>
        {
            Vector2 position = germ.GetComponent<RectTransform>().anchoredPosition;
            // In this scene the markers bound x to -200 to 200 and y to -150 to 150.
            Assert.InRange(position.x, -200f, 200f);
            Assert.InRange(position.y, -150f, 150f);
        });
    }

    [Fact]
    public void SuccessParticlesPlayOnlyWhenThePhaseIsFinished()
    {
        MouthBacteriaItemGameManager game = LoadScene(1).game;
        // A quest count of 2 means one finished round completes only half of the phase.
        LevelManager.levelManager.phaseQuestsCount = new[] { 2 };

        SquashOne(game);

        // The close button still appears after a single round, but the particles wait for the
        // whole phase.
        Assert.Equal(1, LevelManager.levelManager.phaseQuestsCompleted[0]);
        Assert.True(game.closeButtonFinishedAnimationHolder.activeSelf);
        Assert.False(LevelManager.levelManager.successParticleHolder.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void OnEnableReplaysTheMarksOfAFinishedRoundAndFinishedItems()
    {
        MouthBacteriaItemGameManager game = LoadScene(1).game;
        SquashOne(game);
        Animator checkMark = game.checkMark.GetComponent<Animator>();
        Animator item1Mark = game.item1.finishedUsingItemMarkHolder.GetComponent<Animator>();
        // Clearing both states lets the assertions below see only what OnEnable plays again.
        checkMark.playedState = item1Mark.playedState = null;

        // Deactivating and then reactivating the game object runs OnEnable.
        game.gameObject.SetActive(false);
        game.gameObject.SetActive(true);

        Assert.Equal("ItemDoneAnimation", checkMark.playedState);
        Assert.Equal("ItemDoneAnimation", item1Mark.playedState);
        // item2 was never finished, so nothing is replayed on its mark.
        Assert.Null(game.item2.finishedUsingItemMarkHolder.GetComponent<Animator>().playedState);
    }

    [Fact]
    public void WithRemoveAdsOwnedAwakeMovesTheCloseButton()
    {
        // The key has to be set before LoadScene, because Awake reads it while the scene loads.
        PlayerPrefs.SetString("nemareklama", "tacno");

        Vector2 position = LoadScene(1).game.closeButtonFinishedAnimationHolder.transform.parent.GetComponent<RectTransform>().anchoredPosition;

        // With that key set, Awake moves the close button's parent to an anchored position of
        // (-57, -55).
        Assert.Equal((-57f, -55f), (position.x, position.y));
    }
}
