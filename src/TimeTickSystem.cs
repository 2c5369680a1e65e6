/*
 * Raises a static OnTick event about once per second of scaled game time, passing a running tick
 * count to every subscriber.
 */
using System;
using UnityEngine;

public class TimeTickSystem : MonoBehaviour

{
    public class OnTickEventArgs : EventArgs {
        public int tick;
    }

    public static event EventHandler<OnTickEventArgs> OnTick;

    private const float TICK_TIMER_MAX = 1f;

    private int tick;
    private float tickTimer;
    
    private void Awake(){
        tick = 0;
    }

    // Update is called once per frame
    void Update()
    {
        tickTimer += Time.deltaTime;
        if(tickTimer >= TICK_TIMER_MAX){
            // Subtracting rather than zeroing keeps the leftover fraction so ticks don't drift; at
            // most one tick fires per frame.
            tickTimer -= TICK_TIMER_MAX;
            tick ++;
            if(OnTick != null) OnTick(this, new OnTickEventArgs { tick = tick });
        }
    }
}
