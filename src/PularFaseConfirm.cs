/*
 * Lets the player spend valor coins to skip to the next scene, or shows a refusal panel when the
 * balance is too low.
 */
using UnityEngine;
 

public class PularFaseConfirm : MonoBehaviour
{
    public Player player;
    public ProxFase scene;
    public GameObject negatePanel;
    public int valor = 50;

    void Start(){
        player.LoadPlayer();
    }

    public void OnPularConfirm(){
        if(player.coin >= valor){
            player.coin = player.coin - valor;
            // Saving before the scene change keeps the deduction; 70 coins with valor 50 leaves
            // 20.
            player.SavePlayer();
            scene.onNextClick(); 
        } else {
            negatePanel.SetActive(true);
        }

    }
}
