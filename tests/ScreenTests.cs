/*
 * Checks that the pause buttons stop and restart game time, that the curtain sets its Animator's
 * "open" flag, that the background offset advances only with game time, and that TimeTickSystem
 * raises one numbered tick per second.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Pause, curtain, scrolling background and the tick event.
public class ScreenTests : EngineTest
{
    [Fact]
    public void PauseStopsTimeAndContinueRestartsIt()
    {
        var pause = Make<pauseScript>();
        pause.painel = new GameObject("panel");
        pause.painel.SetActive(false);
        (pause.pausar, pause.continuar) = (Make<Button>(), Make<Button>());
        Engine.Step(0.1f);

        // The pause script reacts to clicks on its own two buttons, once it has stepped once.
        pause.pausar.onClick.Invoke();
        Assert.Equal((0f, true), (Time.timeScale, pause.painel.activeSelf));
        pause.continuar.onClick.Invoke();
        Assert.Equal((1f, false), (Time.timeScale, pause.painel.activeSelf));
    }

    [Fact]
    public void TheCurtainOpensAndCloses()
    {
        var curtain = Make<CortinaScript>();
        curtain.cortina = Make<Animator>().gameObject;
        curtain.OpenCortina();
        Assert.True(curtain.cortina.GetComponent<Animator>().GetBool("open"));
        curtain.CloseCortina();
        Assert.False(curtain.cortina.GetComponent<Animator>().GetBool("open"));
    }

    [Fact]
    public void TheBackgroundScrollsWithGameTime()
    {
        var scrolling = Make<ScrollingScenario>();
        scrolling.quad = scrolling.gameObject.AddComponent<SpriteRenderer>();
        Run(2f);
        Time.timeScale = 0f;
        Run(1f);
        // Trace: 2 seconds of running give 0.2. The second with the time scale at 0 adds nothing,
        // which works out to 0.1 per second of game time.
        Assert.Equal(0.2f, scrolling.quad.material.mainTextureOffset.x, 4);
    }

    [Fact]
    public void OnTickFiresEachSecondOfGameTime()
    {
        Make<TimeTickSystem>();
        var ticks = new List<int>();
        System.EventHandler<TimeTickSystem.OnTickEventArgs> handler = (sender, e) => ticks.Add(e.tick);
        TimeTickSystem.OnTick += handler;
        Run(2.5f);
        TimeTickSystem.OnTick -= handler;
        // 2.5 seconds give ticks 1 and 2, so counting starts at 1. The handler is removed first
        // because OnTick is static.
        Assert.Equal(new[] { 1, 2 }, ticks);
    }
}
