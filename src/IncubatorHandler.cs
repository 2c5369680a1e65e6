/*
 * Checks isHatching each frame. Once it is set, builds one Incubating from the assigned player,
 * timer, buttons and sprites, then clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class IncubatorHandler : MonoBehaviour
{
    public bool isHatching = false;

    public Special special;
    public Player player;
    public TimeCountingSystem timeCounting;
    public Button incubatorCoinButton01;
    public Button incubatorCoinButton02;
    public Button incubatorSpecial01;
    public Button incubatorSpecial02;
    public Sprite itemStandUp;
    public Sprite itemPacMan;
    public Sprite itemTetris;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isHatching) {
            new Incubating(player, timeCounting, incubatorCoinButton01, incubatorCoinButton02,
                incubatorSpecial01, incubatorSpecial02, itemStandUp, itemPacMan, itemTetris);
            // Clearing the flag at once limits each request to a single Incubating.
            isHatching = false;
        }
    }
}
