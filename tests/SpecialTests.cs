/*
 * Makes a Level's character take the special item and checks the saved level, the destruction of
 * the item, and which of two endings follows. With coins left the next panel is shown; with none
 * the next scene loads after a delay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Level end.
public class SpecialTests : EngineTest
{
    [Fact]
    public void TakingTheSpecialSavesTheLevelAndWithCoinsLeftShowsTheNextPanel()
    {
        Load(3);
        var level = new Level();
        level.TakeSpecial();

        // Finishing scene 3 saves level 1.
        Assert.Equal(1, SaveSystem.LoadPlayer().level);
        Assert.True(level.nextPanel.GetBool("isActive"));
        Assert.True(level.special == null);
    }

    [Fact]
    public void ReplayingALevelKeepsTheLevelReached()
    {
        var saved = Make<Player>();
        // A save at level 2 stays at 2 after scene 3 is finished again.
        saved.level = 2;
        saved.SavePlayer();
        Load(3);
        new Level().TakeSpecial();

        Assert.Equal(2, SaveSystem.LoadPlayer().level);
    }

    [Fact]
    public void WithEveryCoinTakenTheNextSceneLoadsAfterTwoSeconds()
    {
        Load(3);
        var level = new Level();
        // With no coins left the next panel stays off. The transition's "end" flag is set after 2
        // seconds, and scene 4 loads after 1 second more.
        level.special.coins = 0;
        level.TakeSpecial();

        Assert.False(level.nextPanel.GetBool("isActive"));
        Run(1.9f);
        Assert.False(level.proxFase.transitionAnim.GetBool("end"));
        Run(0.2f);
        Assert.True(level.proxFase.transitionAnim.GetBool("end"));
        Run(1f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }
}
