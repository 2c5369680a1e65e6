/*
 * Runs each of ProxFase's scene calls from a given starting scene. Each call must set the
 * transition's "end" flag, restore the time scale to 1 and switch to its target scene after one
 * second, not before.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Scene changes.
public class SceneChangeTests : EngineTest
{
    [Fact]
    public void EachCallFiresTheTransitionAndLoadsItsSceneOneSecondLater()
    {
        // Each entry lists the starting scene, the call and the expected scene. onNextClick goes
        // from 5 to 6 but from 17 to 3, and onAsk(12) loads 12.
        var calls = new (int from, Action<ProxFase> call, int to)[]
        {
            (3, p => p.onClick(), 9), (3, p => p.onMenuClick(), 0), (0, p => p.onConfigClick(), 1),
            (0, p => p.onGalleryClick(), 2), (0, p => p.onMundoClick(), 18), (0, p => p.onAsk(12), 12),
            (5, p => p.onNextClick(), 6), (17, p => p.onNextClick(), 3),
        };
        foreach (var (from, call, to) in calls)
        {
            Load(from);
            var proxFase = Make<ProxFase>();
            // sceneNumber is 9 in every case, yet only onClick ends on 9. The other calls pick
            // their own target.
            proxFase.sceneNumber = 9;
            proxFase.transitionAnim = proxFase.gameObject.AddComponent<Animator>();
            // Pausing time first shows that every call sets the time scale back to 1.
            Time.timeScale = 0f;

            call(proxFase);
            Assert.True(proxFase.transitionAnim.GetBool("end"));
            Assert.Equal(1f, Time.timeScale);
            Run(0.9f);
            Assert.Equal(from, SceneManager.GetActiveScene().buildIndex);
            Run(0.2f);
            Assert.Equal(to, SceneManager.GetActiveScene().buildIndex);
        }
    }
}
