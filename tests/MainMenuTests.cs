/*
 * Builds the main menu's coin display, transition and play button around one Player. It then
 * checks what the counter shows and where Play leads in three cases: no save file, a valid save,
 * and a save file that is not valid JSON.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Main menu, with a missing and an unreadable save file.
public class MainMenuTests : EngineTest
{
    // The main menu as its scene wires it; the Player holds the scene's own values.
    static (Text counter, Button play) MainMenu(int coins = 0)
    {
        // These values stand in for the scene's defaults: tutorial on, plus the coin count passed
        // in. When there is no save they are what the menu shows.
        var player = Make<Player>();
        player.tutorial = true;
        player.coin = coins;
        var info = Make<LoadInfo>();
        info.player = player;
        info.coinCounter = Make<Text>();
        var proxFase = Make<ProxFase>();
        proxFase.transitionAnim = proxFase.gameObject.AddComponent<Animator>();
        var playButton = Make<MainMenuPlayButton>();
        playButton.player = player;
        playButton.scene = proxFase;
        var play = playButton.gameObject.AddComponent<Button>();
        // The listener is added by hand here, because nothing else connects this Button's click to
        // the play button.
        play.onClick.AddListener(playButton.OnPlayCLick);
        Engine.Step(0.1f);
        return (info.coinCounter, play);
    }

    [Fact]
    public void FirstStartShowsNoCoinsAndPlayGoesToTheTutorial()
    {
        var (counter, play) = MainMenu();
        Assert.Equal("0", counter.text);

        play.onClick.Invoke();
        // At 0.9 seconds the menu (scene 0) must still be active. After 0.2 seconds more it must
        // have switched to scene 19.
        Run(0.9f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.2f);
        Assert.Equal(19, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void WithTheTutorialSavedOffPlayGoesToLevelOne()
    {
        // This saved Player never sets tutorial, and with that save Play goes to scene 3 instead
        // of scene 19.
        var saved = Make<Player>();
        saved.coin = 35;
        saved.SavePlayer();

        var (counter, play) = MainMenu();
        Assert.Equal("35", counter.text);
        play.onClick.Invoke();
        Run(1.1f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AnUnreadableSaveLeavesThePlayersOwnCoins()
    {
        // The counter still shows the Player's own 5, so a save that cannot be read leaves the
        // scene's values in place.
        File.WriteAllText(SaveFile, "{ broken");
        Assert.Equal("5", MainMenu(coins: 5).counter.text);
    }
}
