/*
 * Saves and loads eight PlayerManager statics as one text file, save.txt in
 * Application.persistentDataPath, with the values joined by SAVE_SEPARATOR. Load must read values
 * in the same order Save writes them: energy, loot, lane, the three lane buffs, bones, then skull.
 */
using System.IO;
using UnityEngine;

public class NewLoadButtons : MonoBehaviour
{
    private const string SAVE_SEPARATOR = "#SAVE-VALUE#";

    public void Save()
    {
        var Energy = PlayerManager.energy;
        var Loot = PlayerManager.loot;
        var Lane = PlayerManager.lane;
        var lb0 = PlayerManager.lanebuffs[0];
        var lb1 = PlayerManager.lanebuffs[1];
        var lb2 = PlayerManager.lanebuffs[2];
        var bones = PlayerManager.bones;
        var skull = PlayerManager.skull;

        // bool.ToString gives "True" or "False", which bool.Parse in Load accepts.
        string[] Savevalues = { Energy.ToString(), Loot.ToString(), Lane.ToString(), lb0.ToString(), lb1.ToString(), lb2.ToString(), bones.ToString(), skull.ToString() };
        string saveToString = string.Join(NewLoadButtons.SAVE_SEPARATOR, Savevalues);

        // WriteAllText replaces any earlier save, so only one save exists.
        System.IO.File.WriteAllText(Application.persistentDataPath + "/save.txt", saveToString);
        Debug.Log("Saved!");
    }

    public void Load()
    {
        if (System.IO.File.Exists(Application.persistentDataPath + "/save.txt"))
        {
            string LoadedString = System.IO.File.ReadAllText(Application.persistentDataPath + "/save.txt");
            Debug.Log("Loaded: " + LoadedString);

            // StringSplitOptions.None keeps empty entries, so positions still line up with the
            // eight written values.
            string[] Loadedvalues = LoadedString.Split(new string[]
                {NewLoadButtons.SAVE_SEPARATOR }, System.StringSplitOptions.None);
            

            // All values are parsed before any static is assigned, so a malformed or short file
            // throws here and leaves PlayerManager unchanged.
            int energy = int.Parse(Loadedvalues[0]);
            int loot = int.Parse(Loadedvalues[1]);
            bool lane = bool.Parse(Loadedvalues[2]);
            int l0 = int.Parse(Loadedvalues[3]);
            int l1 = int.Parse(Loadedvalues[4]);
            int l2 = int.Parse(Loadedvalues[5]);
            bool bones = bool.Parse(Loadedvalues[6]);
            bool skull = bool.Parse(Loadedvalues[7]);
            PlayerManager.energy = energy;
            PlayerManager.loot = loot;
            PlayerManager.lane = lane;
            PlayerManager.lanebuffs[0] = l0;
            PlayerManager.lanebuffs[1] = l1;
            PlayerManager.lanebuffs[2] = l2;
            PlayerManager.bones = bones;
            PlayerManager.skull = skull;
            Debug.Log(energy);
            Debug.Log(loot);
            Debug.Log(lane);
            Debug.Log(l0);
            Debug.Log(l1);
            Debug.Log(l2);
            Debug.Log(bones);
            Debug.Log(skull);
        }
        else
        {
            Debug.Log("No save");
        }
    }

}
