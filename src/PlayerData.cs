/*
 * Serializable snapshot of a Player that copies coins, level, tutorial flag, both incubator tick
 * stamps and the first nine gallery flags.
 */
using UnityEngine;
using System;

[System.Serializable]
public class PlayerData
{
    public int coin;
    public int level;
    public ulong lastIncubator01;
    public ulong lastIncubator02;
    public bool tutorial;
    public bool[] galleryItems = new bool[9];

    public PlayerData(Player player) {
        coin = player.coin;
        level = player.level;
        tutorial = player.tutorial;
        lastIncubator01 = player.lastIncubator01;
        lastIncubator02 = player.lastIncubator02;

        // The Player's galleryItems needs at least 9 entries.
        for (int i = 0; i < 9; i++) {
            galleryItems[i] = player.galleryItems[i];
        }
    }
}
