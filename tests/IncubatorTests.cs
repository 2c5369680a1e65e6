/*
 * Checks the incubators. Taking the special fills the first free slot with the first item, locks
 * its button, starts a countdown and saves its start time. A further hatch goes to the next free
 * slot, and once both are full, hatching leaves the saved times alone. A slot started six minutes
 * ago reads Pronto! and can be pressed, and the incubator button sets the Animator's isClicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Incubators.
public class IncubatorTests : EngineTest
{
    [Fact]
    public void TakingTheSpecialStartsTheFirstFreeSlotAndSavesItsTime()
    {
        Load(3);
        var level = new Level();
        level.TakeSpecial();
        Run(0.2f);

        Assert.Same(level.items[0], level.slots[0].GetComponent<Image>().sprite);
        Assert.False(level.slots[0].interactable);
        // Shortly after starting, the countdown reads 04m or 05m, so it counts down from about
        // five minutes.
        Assert.Matches(@"^0[45]m \d\ds$", level.timers.incubatorTimer01.text);
        ulong started = SaveSystem.LoadPlayer().lastIncubator01;
        // DateTime ticks are 100 nanoseconds each, so the bound is one second.
        Assert.InRange((ulong)DateTime.Now.Ticks - started, 0UL, (ulong)TimeSpan.TicksPerSecond);

        // Setting isHatching by hand and running one frame stands in for the next hatch.
        level.incubator.isHatching = true;
        Run(0.1f);
        Assert.Same(level.items[0], level.slots[1].GetComponent<Image>().sprite);
        Assert.False(level.slots[1].interactable);
        Assert.Equal(started, SaveSystem.LoadPlayer().lastIncubator01);

        ulong second = SaveSystem.LoadPlayer().lastIncubator02;
        level.incubator.isHatching = true;
        Run(0.1f);
        Assert.Equal((started, second), (level.player.lastIncubator01, level.player.lastIncubator02));
    }

    [Fact]
    public void ASlotStartedSixMinutesAgoIsReady()
    {
        var saved = Make<Player>();
        saved.lastIncubator01 = (ulong)DateTime.Now.AddMinutes(-6).Ticks;
        saved.lastIncubator02 = (ulong)DateTime.Now.Ticks;
        saved.SavePlayer();
        Load(3);
        var level = new Level();
        Run(0.1f);

        Assert.Equal("Pronto!", level.timers.incubatorTimer01.text);
        Assert.True(level.slots[0].interactable);
        Assert.False(level.slots[1].interactable);
    }

    [Fact]
    public void TheIncubatorButtonFiresIsClicked()
    {
        var button = Make<IncubatorButton>();
        button.incubatorAnim = button.gameObject.AddComponent<Animator>();
        button.OnIncubatorClick();
        Assert.True(button.incubatorAnim.GetBool("isClicked"));
    }
}
