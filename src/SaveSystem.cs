/*
 * Stores player progress as JSON in one fixed file under the persistent data folder, writing a
 * PlayerData snapshot and reading it back.
 */
using System;
using System.IO;
using UnityEngine;

public static class SaveSystem
{
    public static void SavePlayer (Player player) 
    {
        string path = Application.persistentDataPath + "/player.piu";
        
        PlayerData data = new PlayerData(player);

        File.WriteAllText(path, JsonUtility.ToJson(data));

    }

    /// <summary>
    /// Returns null both when the file is missing and when JsonUtility rejects its contents, so
    /// callers must handle a null result.
    /// </summary>
    public static PlayerData LoadPlayer(){
        string path = Application.persistentDataPath + "/player.piu";
        if(File.Exists(path)){
            try {
                return JsonUtility.FromJson<PlayerData>(File.ReadAllText(path));
            } catch (ArgumentException) {
                Debug.LogError("Save file could not be read in " + path);
                return null;
            }
        } else {
            Debug.LogError("Save file not found in " + path);
            return null;
        }
    }
}
