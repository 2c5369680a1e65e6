using UnityEngine;

/// <summary>
/// Sends players to scene 19 while tutorial is set, else to scene 3.
/// </summary>
public class MainMenuPlayButton : MonoBehaviour
{
    public Player player;
    public ProxFase scene;

    // Start is called before the first frame update
    void Start()
    {
        player.LoadPlayer();
    }

    public void OnPlayCLick() {
        //Carregar os menus da fase; 
        if (player.tutorial) {
            scene.onAsk(19);
        }
        else {
            scene.onAsk(3);
        }
    }

}
