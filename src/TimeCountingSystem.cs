/*
 * Runs two five-minute incubator cooldowns from timestamps kept in the player save. Start loads
 * the saved DateTime tick values and locks any button whose wait has not run out. Update then
 * shows a countdown on each locked button and unlocks it once ready. incubatorTrigger stamps the
 * current time for a slot, saves it and locks that button again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeCountingSystem : MonoBehaviour
{
    public Player player;

    public Text incubatorTimer01;
    public Text incubatorTimer02;

    public Button incubatorButton01;
    public Button incubatorButton02;

    public float msToWait = 300000f; //5 min

    private ulong lastIncubatorOpen01;
    private ulong lastIncubatorOpen02;


    void Start()
    {
        player.LoadPlayer();
        // Overwrites any Inspector value, so after Start the wait is 300000 ms.
        msToWait = 300000f;
        lastIncubatorOpen01 = player.lastIncubator01;
        lastIncubatorOpen02 = player.lastIncubator02;

        if(!isIncubatorReady(lastIncubatorOpen01, incubatorTimer01)) incubatorButton01.interactable = false;

        if(!isIncubatorReady(lastIncubatorOpen02, incubatorTimer02)) incubatorButton02.interactable = false;



    }

    void Update()
    {

        if(!incubatorButton01.IsInteractable()){
            if(isIncubatorReady(lastIncubatorOpen01, incubatorTimer01)){
                incubatorButton01.interactable = true;
                incubatorTimer01.text = "Pronto!";
                // Returning here leaves slot 2 untouched until the next frame.
                return;

            } else {
                // DateTime ticks are 100 ns units, so dividing by TicksPerMillisecond gives
                // elapsed milliseconds.
                ulong diff = (ulong)DateTime.Now.Ticks - lastIncubatorOpen01;
                ulong msPassed = diff / TimeSpan.TicksPerMillisecond;
    
                float secondsLeft = (msToWait - msPassed) / 1000.0f;                                


                string timeLeft = "";

                // Removes whole hours before minutes and seconds are formatted; 100000 ms passed
                // leaves 200 s, shown as "03m 20s".
                secondsLeft -= (int)(secondsLeft / 3600) * 3600;

                timeLeft += ((int)secondsLeft / 60).ToString("00") + "m ";
                timeLeft += (secondsLeft % 60).ToString("00") + "s";


                incubatorTimer01.text = timeLeft;
            }
        }
        
        if(!incubatorButton02.IsInteractable()){
            if(isIncubatorReady(lastIncubatorOpen02, incubatorTimer02)){
                incubatorButton02.interactable = true;
                incubatorTimer02.text = "Pronto!";
                
            } else {
                ulong diff = (ulong)DateTime.Now.Ticks - lastIncubatorOpen02;
                ulong msPassed = diff / TimeSpan.TicksPerMillisecond;
    
                float secondsLeft = (msToWait - msPassed) / 1000.0f;                                


                string timeLeft = "";

                secondsLeft -= (int)(secondsLeft / 3600) * 3600;

                timeLeft += ((int)secondsLeft / 60).ToString("00") + "m ";
                timeLeft += (secondsLeft % 60).ToString("00") + "s";


                incubatorTimer02.text = timeLeft;
            }
        }

    } //Update

    /// <summary>
    /// slot selects incubator 1 or 2; other values still save the time through ChangeIncubatorTimer
    /// but change no button here.
    /// </summary>
    public void incubatorTrigger(int slot){
        ulong now = (ulong)DateTime.Now.Ticks;
        player.ChangeIncubatorTimer(now, slot);
        player.SavePlayer();
        if(slot == 1) {
            lastIncubatorOpen01 = now;
            incubatorButton01.interactable = false;
        }
        if(slot == 2) {
            lastIncubatorOpen02 = now;
            incubatorButton02.interactable = false;
        }
    }

    /// <summary>
    /// Ready once the elapsed time passes msToWait. The float subtraction can go negative, and in
    /// that case the label is also set to "Pronto!".
    /// </summary>
    private bool isIncubatorReady(ulong lastIncubatorOpen, Text incubatorTimer){
        ulong diff = (ulong)DateTime.Now.Ticks - lastIncubatorOpen;
        ulong msPassed = diff / TimeSpan.TicksPerMillisecond;
    
        float secondsLeft = (msToWait - msPassed) / 1000.0f;  

       if(secondsLeft < 0) {
            incubatorTimer.text = "Pronto!";
            return true;
       } else {
            return false;
        }
    }

}
