/*
 * On confirmation, sets coins and level to 0, resets the gallery, turns the tutorial back on and
 * saves the result.
 */
using UnityEngine;

public class ResetButton : MonoBehaviour
{
    public Player player;

    void Start(){
        player.LoadPlayer();
    }

    void Update(){

    }

    public void OnResetConfirm(){
        player.coin = 0;
        player.level = 0;
        player.ResetGallery();
        player.ChangeTutorial(true);
        player.SavePlayer();
    }
}
