/*
 * Builds one level's worth of components and wires them the way a level scene would, so that tests
 * can use the coin, the special item, the reward draw and the incubator together. The constructor
 * creates everything through EngineTest.Make and links the references. Only then does it step the
 * engine once, so any work the components do on their first step finds every reference set.
 * TakeSpecial sends the character's collider into the special item's trigger, which drives the
 * level-end path that SpecialTests checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// A level as its scene wires it: the character, the Player, the sounds, the coin counter, the
// special item with its reward draw, next panel and incubator, and the incubator slots' timers.
public class Level
{
    public readonly GameObject character = new GameObject("character") { tag = "Player" };
    public readonly GameObject effect = new GameObject("effect");
    /// <summary>
    /// This single Player is shared as the save target: Special gets it as save, and the reward
    /// draw, the incubator and the timers each get it as player.
    /// </summary>
    public readonly Player player = EngineTest.Make<Player>();
    public readonly Special special = EngineTest.Make<Special>();
    public readonly takeSpecialItem reward = EngineTest.Make<takeSpecialItem>();
    public readonly Animator nextPanel = EngineTest.Make<Animator>();
    public readonly ProxFase proxFase = EngineTest.Make<ProxFase>();
    public readonly IncubatorHandler incubator = EngineTest.Make<IncubatorHandler>();
    public readonly TimeCountingSystem timers = EngineTest.Make<TimeCountingSystem>();
    /// <summary>
    /// The incubator and the timers are given these same two Button objects, so both components act
    /// on one pair of slots.
    /// </summary>
    public readonly Button[] slots = { EngineTest.Make<Button>(), EngineTest.Make<Button>() };
    /// <summary>
    /// The incubator takes these sprites in a fixed order: StandUp, then PacMan, then Tetris.
    /// </summary>
    public readonly Sprite[] items = { new Sprite(), new Sprite(), new Sprite() };
    public readonly Text coinCounter = EngineTest.Make<Text>();

    public Level()
    {
        // The AudioManager gets three named sounds. LevelTests looks up the one named Coin through
        // AudioManager.instance.
        EngineTest.Make<AudioManager>().sounds = new[] { "Clap", "Coin", "StandUpMusic" }
            .Select(name => new Sound { name = name, volume = 1f, pitch = 1f }).ToArray();
        // TakeSpecial passes character.GetComponent<Collider2D>(), which would be null if this
        // BoxCollider2D were missing.
        character.AddComponent<BoxCollider2D>();
        special.gameObject.AddComponent<BoxCollider2D>();
        special.render = special.gameObject.AddComponent<SpriteRenderer>();
        special.player = character;
        special.next = nextPanel.gameObject;
        special.collectEffect = effect;
        special.proxFase = proxFase;
        special.save = player;
        special.item = reward;
        special.incubator = incubator;
        proxFase.transitionAnim = proxFase.gameObject.AddComponent<Animator>();
        // With scene number 4, finishing scene 3 with no coins left loads build index 4, as
        // SpecialTests expects.
        proxFase.sceneNumber = 4;
        reward.player = player;
        reward.coinPanel = new GameObject("coin panel");
        reward.itemPanel = new GameObject("item panel");
        reward.coinText = EngineTest.Make<Text>();
        incubator.special = special;
        incubator.player = player;
        incubator.timeCounting = timers;
        incubator.incubatorCoinButton01 = EngineTest.Make<Button>();
        incubator.incubatorCoinButton02 = EngineTest.Make<Button>();
        incubator.incubatorSpecial01 = slots[0];
        incubator.incubatorSpecial02 = slots[1];
        incubator.itemStandUp = items[0];
        incubator.itemPacMan = items[1];
        incubator.itemTetris = items[2];
        foreach (var slot in slots)
            slot.gameObject.AddComponent<Image>();
        timers.player = player;
        timers.incubatorButton01 = slots[0];
        timers.incubatorButton02 = slots[1];
        timers.incubatorTimer01 = EngineTest.Make<Text>();
        timers.incubatorTimer02 = EngineTest.Make<Text>();
        // This runs after all of the wiring above.
        Engine.Step(0.1f);
    }

    // The character enters the special item's trigger.
    public void TakeSpecial() => special.gameObject.SendMessage("OnTriggerEnter2D", character.GetComponent<Collider2D>());
}
