/*
 * Covers the world menu, the level buttons' locks, the tutorial pages and its settings toggle, the
 * progress reset, and quitting. Most tests first write a save through Saved. They then build a
 * fresh component with its own fresh Player, step the engine once, and check both the UI and what
 * SaveSystem.LoadPlayer returns.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// World menu, locked levels, tutorial, settings and quit.
public class MenuTests : EngineTest
{
    /// <summary>
    /// Creates a Button with its label in a child Text. The world menu's labels are read back
    /// through GetComponentInChildren&lt;Text&gt;, and each ClickableButton carries a numeric
    /// label.
    /// </summary>
    static Button Labelled(string label)
    {
        var button = Make<Button>();
        var text = Make<Text>();
        text.text = label;
        text.transform.SetParent(button.transform);
        return button;
    }

    /// <summary>
    /// Also marks gallery item 4 as owned, so the reset test can show that the gallery gets
    /// cleared.
    /// </summary>
    static Player Saved(int coins = 0, int level = 0, bool tutorial = false)
    {
        var player = Make<Player>();
        (player.coin, player.level, player.tutorial) = (coins, level, tutorial);
        player.galleryItems[4] = true;
        player.SavePlayer();
        return player;
    }

    [Fact]
    public void TheWorldMenuCyclesWorldsAndALevelButtonLoadsItsScene()
    {
        Load(18);
        var menu = Make<MenuMundoScript>();
        menu.fase = Make<ProxFase>();
        menu.fase.transitionAnim = menu.fase.gameObject.AddComponent<Animator>();
        menu.nomeMundo = Make<Text>();
        // The five level buttons start with empty labels. The menu fills in the numbers for the
        // current world.
        var levels = Enumerable.Range(0, 5).Select(i => Labelled("")).ToArray();
        (menu.faseUm, menu.faseDois, menu.faseTres, menu.faseQuatro, menu.faseCinco) = (levels[0], levels[1], levels[2], levels[3], levels[4]);
        menu.fundo = Make<Image>();
        (menu.m1, menu.m2, menu.m3) = (new Sprite(), new Sprite(), new Sprite());
        // Only the second button gets a click listener. In the PACMAN world its label is 7, and
        // clicking it loads build index 9.
        levels[1].onClick.AddListener(() => menu.OnClick(levels[1]));
        Engine.Step(0.1f);

        void Shows(string world, Sprite background, int first)
        {
            Assert.Equal(world, menu.nomeMundo.text);
            Assert.Same(background, menu.fundo.sprite);
            // The labels run from first to first + 4: 1 to 5 for STAND-UP, 6 to 10 for PACMAN and
            // 11 to 15 for TETRIS.
            Assert.Equal(Enumerable.Range(first, 5).Select(n => n.ToString()), levels.Select(b => b.GetComponentInChildren<Text>().text));
        }
        Shows("STAND-UP", menu.m1, 1);
        menu.OnProximoClick();
        Shows("PACMAN", menu.m2, 6);
        menu.OnProximoClick();
        Shows("TETRIS", menu.m3, 11);
        // Going forward from TETRIS wraps around to STAND-UP. Going back from STAND-UP wraps
        // around to TETRIS.
        menu.OnProximoClick();
        Shows("STAND-UP", menu.m1, 1);
        menu.OnAnteriorClick();
        Shows("TETRIS", menu.m3, 11);
        menu.OnAnteriorClick();
        Shows("PACMAN", menu.m2, 6);

        levels[1].onClick.Invoke();
        Run(1.1f);
        Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ALevelButtonIsInteractableOnlyUpToTheSavedLevel()
    {
        // With level 2 saved, the button labelled 2 is interactable and the one labelled 3 is not.
        Saved(level: 2);
        var player = Make<Player>();
        var buttons = new[] { Labelled("2"), Labelled("3") };
        foreach (var button in buttons)
            button.gameObject.AddComponent<ClickableButton>().player = player;
        Engine.Step(0.1f);

        Assert.Equal(new[] { true, false }, buttons.Select(b => b.interactable));
    }

    [Fact]
    public void TheTutorialPagesThroughItsImagesAndPlayTurnsItOff()
    {
        Saved(tutorial: true);
        var tutorial = Make<TutorialButtons>();
        tutorial.player = Make<Player>();
        tutorial.next = Make<Animator>().gameObject;
        // The tutorial has ten page sprites. The left arrow is hidden on the first page.
        tutorial.tutorial = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();
        tutorial.leftButton = new GameObject("left");
        tutorial.rightButton = new GameObject("right");
        tutorial.painel = Make<Image>();
        Engine.Step(0.1f);
        Assert.Equal((tutorial.tutorial[0], false), (tutorial.painel.sprite, tutorial.leftButton.activeSelf));

        tutorial.OnRightCkick();
        Assert.Equal((tutorial.tutorial[1], true), (tutorial.painel.sprite, tutorial.leftButton.activeSelf));
        tutorial.OnLeftCkick();
        Assert.Equal((tutorial.tutorial[0], false), (tutorial.painel.sprite, tutorial.leftButton.activeSelf));
        // Nine more right clicks from page 0 reach page 9, the last page. There both arrows are
        // hidden and the next Animator's isActive is set.
        for (int page = 1; page < 10; page++)
            tutorial.OnRightCkick();
        Assert.Equal((tutorial.tutorial[9], false, false, true), (tutorial.painel.sprite, tutorial.leftButton.activeSelf,
            tutorial.rightButton.activeSelf, tutorial.next.GetComponent<Animator>().GetBool("isActive")));

        // Leaving the tutorial through Play saves tutorial as false.
        tutorial.OnTutorialToPlayClick();
        Assert.False(SaveSystem.LoadPlayer().tutorial);
    }

    [Fact]
    public void TheTutorialToggleShowsAndFlipsTheSavedSetting()
    {
        // The saved value is true, so the toggle starts on onButton. Each click swaps the sprite
        // and also flips the saved setting.
        Saved(tutorial: true);
        var toggle = Make<TutorialConfigButton>();
        toggle.player = Make<Player>();
        (toggle.onButton, toggle.offButton) = (new Sprite(), new Sprite());
        toggle.button = Make<Image>();
        Engine.Step(0.1f);
        Assert.Same(toggle.onButton, toggle.button.sprite);

        toggle.OnTutorialClick();
        Assert.Equal((toggle.offButton, false), (toggle.button.sprite, SaveSystem.LoadPlayer().tutorial));
        toggle.OnTutorialClick();
        Assert.Equal((toggle.onButton, true), (toggle.button.sprite, SaveSystem.LoadPlayer().tutorial));
    }

    [Fact]
    public void ResetClearsTheProgressAndTurnsTheTutorialOn()
    {
        // The save starts with 99 coins, level 5 and gallery item 4. After the reset it holds 0
        // coins, level 0, tutorial on and no gallery items.
        Saved(coins: 99, level: 5);
        var reset = Make<ResetButton>();
        reset.player = Make<Player>();
        Engine.Step(0.1f);

        reset.OnResetConfirm();
        var saved = SaveSystem.LoadPlayer();
        Assert.Equal((0, 0, true), (saved.coin, saved.level, saved.tutorial));
        Assert.DoesNotContain(true, saved.galleryItems);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Make<QuitButton>().Quit();
        // The handler is removed before the assert, so this static event holds nothing over into
        // later tests.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }
}
