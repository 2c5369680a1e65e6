using UnityEngine;

/// <summary>
/// Save state. Gallery indexes 0 to 8, incubator times in DateTime ticks.
/// </summary>
public class Player : MonoBehaviour
{
    public int coin;
    public int level;
    public bool tutorial;
    public bool[] galleryItems = new bool[9];
    public ulong lastIncubator01;
    public ulong lastIncubator02;
    
    public void ResetGallery() {
        for (int i = 0; i < 9; i++) {
            galleryItems[i] = false;
        }
    }

    /// <summary>
    /// item is 1-based; 0 or above 9 throws.
    /// </summary>
    public void UnlockGalleryItem(int item) {
        item--;
        galleryItems[item] = true;
    }

    public void ChangeTutorial(bool change) {
        this.tutorial = change;
    }

    public void ChangeCoinCount(int amount) {
        this.coin = this.coin + amount;
    }

    public void ChangeLevelCount(int newLevel) {
        level = newLevel;
    }

    public void ChangeIncubatorTimer(ulong newTimer, int incubatorSlot) {
        if (incubatorSlot == 1) {
            lastIncubator01 = newTimer;
        }
        else if(incubatorSlot == 2) {
            lastIncubator02 = newTimer;
        }
    }

    public bool checkIncubatorFreeSlot(int incubatorSlot) {
        if (incubatorSlot == 1) {
            // A slot is free 300000 ms (5 minutes, as TimeCountingSystem counts) after its start.
            if ((lastIncubator01 + 300000 * (ulong)System.TimeSpan.TicksPerMillisecond) <= (ulong)System.DateTime.Now.Ticks) {
                return true;
            }
            else {
                return false;
            }
        }
        else if(incubatorSlot == 2) {
            if ((lastIncubator02 + 300000 * (ulong)System.TimeSpan.TicksPerMillisecond) <= (ulong)System.DateTime.Now.Ticks) {
                return true;
            }
            else {
                return false;
            }
        }
        else return false;
    }

    public void SavePlayer() {
        SaveSystem.SavePlayer(this);
    }

    /// <summary>
    /// Takes every field from the loaded data; that data must hold at least 9 gallery flags. With
    /// no data (no save file yet, or one that can't be read) the Player keeps its values.
    /// </summary>
    public void LoadPlayer() {
        PlayerData data = SaveSystem.LoadPlayer();
        if (data == null) return;
        coin = data.coin;
        level = data.level;
        tutorial = data.tutorial;
        lastIncubator01 = data.lastIncubator01;
        lastIncubator02 = data.lastIncubator02;

        for (int i = 0; i < 9; i++) {
            galleryItems[i] = data.galleryItems[i];
        }
    }
}
