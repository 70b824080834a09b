/*
 * Passes file existence checks, saves, loads and deletes to the save library, storing text as a
 * string and returning it as UTF-8 bytes.
 */
using Firefly.Core.Utility;
using UnityEngine;
using Firefly.Resource;
using Firefly.Unity;
using BayatGames.SaveGameFree;
using Firefly.Core.Variant;
using System.Text;

public class SaveGameManager : Singleton<SaveGameManager>
{
    public bool Exists(string file)
    {
        
        return SaveGame.Exists(file);
    }
    public void SaveFile(string file, string data)
    {
        int test1 = data.Length;
        SaveGame.Save<string>(file, data);
    }
    public byte[] LoadFile(string file)
    {
        // The stored string comes back as UTF-8 bytes, for callers that expect raw file data.
        string data = SaveGame.Load<string>(file);
        int test = data.Length;

        return Encoding.UTF8.GetBytes(data);
    }

    public void DeleteFile(string file)
    {
        SaveGame.Delete(file);
    }
}
