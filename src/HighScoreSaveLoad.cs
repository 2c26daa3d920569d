using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A saved high-score entry; JsonUtility reads and writes its public fields.
/// </summary>
[System.Serializable]
public class HighScoreJSON
{
    public string name;
    public int points;

    public HighScoreJSON(string _name, int _points)
    {
        name = _name;
        points = _points;
    }
}

/// <summary>
/// Reads and writes the high-score list as a JSON file in StreamingAssets.
/// </summary>
public static class HighScoreSaveLoad
{
    private static string path = "JSON/HighScore.json";
    private static string fullpath = Application.streamingAssetsPath + "/" + path;

    private static char[] splitChar1 = { '[', ']' };
    // Entries are written one a line; a name cannot hold a raw line break, so "},\n" only stands between entries.
    private static string[] splitChar2 = { "},\n" };

    public static List<HighScoreJSON> CreateListFromFile()
    {
        List<HighScoreJSON> newHSList = new List<HighScoreJSON>();

        try
        {
            StreamReader sr = new StreamReader(fullpath);
            string json_string = sr.ReadToEnd();
            sr.Close();
            
            if (json_string != string.Empty)
            {
                // Extract individual HS strings from JSON: the list stands between the first '[' and the last ']',
                // since a name may hold brackets too
                int listStart = json_string.IndexOfAny(splitChar1) + 1;
                string HS_list = json_string.Substring(listStart, json_string.LastIndexOfAny(splitChar1) - listStart);
                // Splitting on "},\n" drops the closing brace from every entry but the last.
                string[] HS_strings_separated = HS_list.Split(splitChar2, System.StringSplitOptions.None);

                // Not empty, because of n strings, there could be 1 empty string in the array
                if (HS_strings_separated[0] != string.Empty && HS_strings_separated[0] != "\n")
                {
                    // Die letzten 2 Zeichen wurden abgeschnitten aber "}" brauchen wir zum parsen -> wieder anhängen
                    for (int i = 0; i < HS_strings_separated.Length - 1; i++)
                    {
                        // Puts the dropped brace back on every entry but the last.
                        HS_strings_separated[i] += "}";
                    }

                    for (int i = 0; i < HS_strings_separated.Length; i++)
                    {
                        // Add List of HighScores from JSON Data
                        newHSList.Add(CreateFromJSON(HS_strings_separated[i]));
                    }
                    // Sortierung wie gehabt
                    newHSList.Sort(CompareListByPoints);
                }
            }      

        } catch (FileNotFoundException)
        {
            // Create empty json file
            createEmptyFile();
        }

        return newHSList;
    }

    public static List<HighScoreJSON> AddToHighScore(List<HighScoreJSON> list, HighScoreJSON newHS)
    {
        // Add new HS
        list.Add(newHS);

        // Sort it
        list.Sort(CompareListByPoints);

        // Save Results to File
        saveToFile(list);

        // not needed because loaded at start, but why not?
        return list;
    }

    /// <summary>
    /// Compares in reverse so that Sort puts higher scores first.
    /// </summary>
    private static int CompareListByPoints(HighScoreJSON hs1, HighScoreJSON hs2)
    {
        return hs2.points.CompareTo(hs1.points);
    } 

    private static void saveToFile(List<HighScoreJSON> jsonHSList)
    {
        string json_save_string = "{" + '"' + "Highscore" + '"' + ":[\n";

        int c = 1;

        foreach (HighScoreJSON entry in jsonHSList)
        {
            // Every entry but the last gets a comma, so the array stays valid JSON.
            if (c == jsonHSList.Count)
            {
                json_save_string += SaveToString(entry) + "\n";
            }
            else
            {
                json_save_string += SaveToString(entry) + ",\n";
            }
            c++;
        }
        json_save_string += "]}";
        
        // Overwrites the whole file each time the list is saved.
        StreamWriter sw = new StreamWriter(fullpath, false);
        sw.Write(json_save_string);
        sw.Close();
    }

    // JSON to HighScore
    private static HighScoreJSON CreateFromJSON(string jsonString)
    {
        return JsonUtility.FromJson<HighScoreJSON>(jsonString);
    }

    // HighScore to JSON
    private static string SaveToString(HighScoreJSON jsonHS)
    {
        return JsonUtility.ToJson(jsonHS);
    }

    private static void createEmptyFile()
    {
        // The layout matches what CreateListFromFile accepts as an empty list.
        string emptyHS = "{" + '"' + "Highscore" + '"' + ":[" + "\n" + "]}";
        StreamWriter sw = new StreamWriter(fullpath, false);
        sw.Write(emptyHS);
        sw.Close();
    }

    public static void DeleteHighscore()
    {
        if (File.Exists(fullpath))
            File.Delete(fullpath);

        createEmptyFile();
    }
}
