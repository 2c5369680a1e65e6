using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved coin count when the scene starts.
/// </summary>
public class LoadInfo : MonoBehaviour
{
    public Player player;
    public Text coinCounter;

    // Start is called before the first frame update
    void Start()
    {
        player.LoadPlayer();
        coinCounter.text = player.coin.ToString();
    }
}
