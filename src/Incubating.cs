/*
 * Starts an incubation in the first free slot: slot 1, otherwise slot 2, otherwise nothing. It
 * shows the current world's item sprite on that slot's special button and tells TimeCountingSystem
 * to start that slot's timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Incubating
{    
    public Incubating(Player player, TimeCountingSystem timeCounting, Button incubatorCoinButton01, 
        Button incubatorCoinButton02, Button incubatorSpecial01, Button incubatorSpecial02,
        Sprite itemStandUp, Sprite itemPacMan, Sprite itemTetris)
    {
        int sceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Shifting by 2 turns build indices 3 to 17 into stages 1 to 15; for example, build index
        // 9 becomes stage 7, a PacMan stage.
        sceneIndex -= 2;

        // A slot is free once 300000 ms have passed since its stored start tick.
        if (player.checkIncubatorFreeSlot(1))
        {
            var image = incubatorSpecial01.GetComponent<Image>();
            
            // For stages outside 1 to 15 the sprite is left as it was, but the timer still starts.
            if (sceneIndex >= 1 && sceneIndex <= 5)  //standUp activity
            {
                image.sprite = itemStandUp;
            }
            else if (sceneIndex >= 6 && sceneIndex <= 10)    //PacMan activity
            {
                image.sprite = itemPacMan;
            }
            else if (sceneIndex >= 11 && sceneIndex <= 15)    //Tetris activity
            {
                image.sprite = itemTetris;
            }

            Debug.Log("checagem slot 01: " + player.checkIncubatorFreeSlot(1));
            timeCounting.incubatorTrigger(1);
        }
        else if (player.checkIncubatorFreeSlot(2))
        {

            var image = incubatorSpecial02.GetComponent<Image>();
            if (sceneIndex >= 1 && sceneIndex <= 5)  //standUp activity
            {
                image.sprite = itemStandUp;
            }
            else if (sceneIndex >= 6 && sceneIndex <= 10)    //PacMan activity
            {
                image.sprite = itemPacMan;
            }
            else if (sceneIndex >= 11 && sceneIndex <= 15)    //Tetris activity
            {
                image.sprite = itemTetris;
            }

            Debug.Log("checagem slot 02: " + player.checkIncubatorFreeSlot(2));
            timeCounting.incubatorTrigger(2);
        }
        else
        {
            //mensagem que não tem slot livres
        }
    }
}
