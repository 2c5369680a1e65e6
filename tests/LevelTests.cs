/*
 * Builds a Level in a loaded scene and checks three things: what a coin pickup changes, what the
 * reward draw saves, and what the paid level skip does. Results are read from the Player, from UI
 * texts, from the save returned by SaveSystem.LoadPlayer and from the active scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Coins, reward draw and skipping a level.
public class LevelTests : EngineTest
{
    [Fact]
    public void TheCharacterTakesACoin()
    {
        Load(3);
        var level = new Level();
        var coin = Make<Coin>();
        (coin.collectEffect, coin.item, coin.player, coin.coinCounter) = (level.effect, level.special, level.player, level.coinCounter);
        // The player starts at 7 coins, so the pickup should show 8 both in the Player and in the
        // counter text.
        level.player.coin = 7;

        coin.gameObject.SendMessage("OnTriggerEnter2D", level.character.GetComponent<Collider2D>());

        Assert.Equal((8, "8", 2f), (level.player.coin, level.coinCounter.text, level.special.coins));
        Assert.True(AudioManager.instance.sounds.Single(s => s.name == "Coin").source.isPlaying);
        // Unity names an instantiated copy with a "(Clone)" suffix, so finding this object shows
        // that the collect effect was spawned.
        Assert.NotNull(GameObject.Find("effect(Clone)"));
        // Unity's overloaded == is true for a destroyed object, so this checks that the coin
        // destroyed itself.
        Assert.True(coin == null);
    }

    [Fact]
    public void TheRewardIsCoinsInTheDrawnRangeOrTheWorldsItem()
    {
        Load(8);
        var level = new Level();
        // Setting isTaken and stepping once starts the draw. At the end the flag is expected to be
        // false again.
        level.reward.isTaken = true;
        Engine.Step(0.1f);

        var saved = SaveSystem.LoadPlayer();
        // The draw is random, so either branch is accepted. One shows the coin panel with 5 to 50
        // coins, which are also saved. The other shows the item panel with exactly one gallery
        // item owned.
        if (level.reward.coinPanel.activeSelf)
        {
            Assert.InRange(int.Parse(level.reward.coinText.text), 5, 50);
            Assert.Equal(int.Parse(level.reward.coinText.text), saved.coin);
            Assert.False(level.reward.itemPanel.activeSelf);
        }
        else
        {
            Assert.True(level.reward.itemPanel.activeSelf);
            // The item drawn in scene 8 must lie among gallery indices 3 to 5, and it must be the
            // only item owned anywhere in the array.
            Assert.Equal(1, saved.galleryItems.Skip(3).Take(3).Count(owned => owned));
            Assert.Equal(1, saved.galleryItems.Count(owned => owned));
        }
        Assert.False(level.reward.isTaken);
    }

    [Fact]
    public void SkippingALevelCostsFiftyCoinsAndIsRefusedWithLess()
    {
        // Trace: the save starts at 60 coins. Skipping in scene 4 costs 50, leaves 10 and moves to
        // scene 5. In scene 5, 10 is less than 50, so the skip is refused, the refusal panel turns
        // on and the scene stays at 5.
        var saved = Make<Player>();
        saved.coin = 60;
        saved.SavePlayer();
        foreach (int scene in new[] { 4, 5 })
        {
            Load(scene);
            var skip = Make<PularFaseConfirm>();
            skip.player = Make<Player>();
            skip.scene = Make<ProxFase>();
            skip.scene.transitionAnim = skip.scene.gameObject.AddComponent<Animator>();
            skip.negatePanel = new GameObject("refusal");
            skip.negatePanel.SetActive(false);
            Engine.Step(0.1f);
            skip.OnPularConfirm();
            // This waits past the one-second delay before the scene load.
            Run(1.1f);
        }
        Assert.Equal(10, SaveSystem.LoadPlayer().coin);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
        Assert.True(GameObject.Find("refusal").activeSelf);
    }
}
