/*
 * Shows and toggles the saved tutorial setting, swapping the button sprite between on and off and
 * saving each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialConfigButton : MonoBehaviour
{
    public Player player;

    public Sprite onButton;
    public Sprite offButton;

    public Image button;
    
    void Start()
    {
        player.LoadPlayer(); 
         if(player.tutorial){
            button.sprite = onButton;
        } else {
            button.sprite = offButton;
        }
    }

    /// <summary>
    /// Reads the current flag, flips it and saves right away so the setting persists.
    /// </summary>
    public void OnTutorialClick(){
        if(player.tutorial){
            button.sprite = offButton;
            player.ChangeTutorial(false);
            player.SavePlayer();
        } else if(!player.tutorial){
            button.sprite = onButton;
            player.ChangeTutorial(true);
            player.SavePlayer();
        }
    }
}
