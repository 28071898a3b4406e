/*
 * Saves and loads the two volume settings as a small JSON object in a file under the application
 * data folder. Values are written as quoted strings and parsed back with float.Parse, both using
 * the current culture.
 */
using SimpleJSON;

using UnityEngine;
using System.IO;

public class PawPatrol_Settings
{
	public static float BackgroundMusicVolume = 1.0f;
	public static float SoundFXVolume = 1.0f;
	
	public static void SaveToFile()
	{
		File.WriteAllText(Application.dataPath + "/SaveData/Settings.pawpatrol",	
		"{" + 
			BuildJsonString("BackgroundMusicVolume", BackgroundMusicVolume + "") + "," +
			BuildJsonString("SoundFXVolume", SoundFXVolume + "") +
		"}");
	}
	
	public static void ReadFromFile()
	{
		string dataPath = Application.dataPath + "/SaveData/Settings.pawpatrol";
		// Throws if the file does not exist yet, so SaveToFile must have run first.
		StreamReader inp_stm = new StreamReader(dataPath);
		
		string inp_ln = inp_stm.ReadToEnd();

		inp_stm.Close();
		
		JSONNode N = JSON.Parse(inp_ln);
		
		BackgroundMusicVolume = float.Parse((string)N["BackgroundMusicVolume"]);
		SoundFXVolume = float.Parse((string)N["SoundFXVolume"]);
	}
	
	static private string BuildJsonString(string aName, string aContent)
	{
		 return "\"" + aName + "\":\"" + aContent + "\"";
	}
}
