/*
 * Holds process-wide static game state: tutorial and purchase switches, the chosen pup and level,
 * the bone count, the next scene and the region prefix for localized voice clips. The
 * international flag is read lazily from a streaming asset and cached. SetupInternational combines
 * it with the system language to choose RegionPrefix, and for Spanish and English also with the
 * Android locale's country. SwitchLevel sends every scene change through an intermediate loading
 * scene.
 */
using UnityEngine;
using System.IO;

public class PawPatrol_Globals
{
 
	public enum SelectedLeadPup
	{
		Chase,
		Marshall,
		Skye,
		Rubble,
		Rocky,
		Zuma,
		Everest,
		All
	};
	
	public enum SelectedLevel
	{
		Mountain,
		Dock,
		Train,
		Downtown
	};
	
	public static float gravity = -22.0f;
	
	public static bool SHOULD_DO_TUTORIAL = true;
	public static bool SHOULD_DO_LOOKOUT_TUTORIAL = true;
	public static bool ENABLE_EVEREST_IAP = true;
	
	private static bool _bInit = false;
	private static bool _isInternational = false;
	/// <summary>
	/// Reads once and caches even when reading fails, so a missing or unreadable file leaves the
	/// value false for the rest of the run.
	/// </summary>
	public static bool IS_INTERNATIONAL_BUILD
	{
		get
		{
			if(!_bInit)
			{
				string filePath = Path.Combine(Application.streamingAssetsPath, "international.txt");
				
		        // A streaming assets path with a URL scheme, as on Android, cannot be opened with
		        // File, so the file is fetched with WWW and copied to persistent storage first.
		        if (filePath.Contains("://")) 
				{  
					WWW www = new WWW(filePath);
		            // Waits in a loop on the calling thread until the download finishes.
		            while(!www.isDone){}
					
					string storageFilePath = Path.Combine(Application.persistentDataPath, "international.txt");
					if(string.IsNullOrEmpty(www.error))
					{
						File.WriteAllBytes(storageFilePath, www.bytes); 
					 	Debug.Log("storage file: " + storageFilePath + " exists: " + File.Exists(storageFilePath));
						filePath = storageFilePath;
					}
					else
					{
						Debug.Log("Error loading Android international.txt file.");
					}
				}
				
				if(File.Exists(filePath))
				{
		            StreamReader reader = new StreamReader(filePath);
		            string text = reader.ReadToEnd();
		            reader.Close();
					
		            // Only the first line counts, and it must equal "true" exactly; a trailing
		            // carriage return or space makes the build count as not international.
		            string[] lines = text.Split("\n"[0]);
		
		            //Line 1 in text file.
		            string intBuild = lines[0];
					
					Debug.Log("International File Exists! " + (intBuild == "true"));
					
		            if (intBuild == "true")
		            {
		                _isInternational = true;
		            }
				}
				else
				{
					Debug.Log("File Doesn't Exist: " + filePath);
				}
				
				_bInit = true;
			}
			
			return _isInternational;
		}
	}
	
	public static string RegionPrefix = "US";
	
	//LEVEL TO LOAD//
	public static string LEVEL_TO_LOAD = "TitleScreen";
	public static SelectedLeadPup SELECTED_LEAD_PUP = SelectedLeadPup.Everest;
	public static SelectedLevel SELECTED_LEVEL = SelectedLevel.Downtown;
	
	public static int BONES_COLLECTED = 0;
	
	public static void SwitchLevel(string aNextLevel)
	{		
		// The target is stored rather than loaded here. Audio pause and time scale are reset so
		// the next scene does not start paused or frozen.
		LEVEL_TO_LOAD = aNextLevel;
		
		AudioListener.pause = false;
		Time.timeScale = 1.0f;
		Application.LoadLevel("LoadingScene");
	}
	
	public static void SetupInternational()
	{
		if(IS_INTERNATIONAL_BUILD)
		{
			AndroidJavaObject LocaleInstance = null;
			string regionName = string.Empty;
			
			string LanguageString = Application.systemLanguage + string.Empty;
			
			switch(LanguageString)
			{
				case "Dutch":
				case "German":
				case "Portuguese":
				case "Italian":
				case "Russian":
					Debug.Log("System language is : " + LanguageString);
					
					RegionPrefix = LanguageString;
					
					break;
				case "Spanish":
					// The locale's country code picks the prefix: "MX" gives "Mexican", and "ES"
					// or any other code gives "Spanish".
					LocaleInstance = new AndroidJavaClass("java.util.Locale").CallStatic<AndroidJavaObject>("getDefault");
			        regionName = LocaleInstance.Call<string>("getCountry");
					
					Debug.Log("Language: " + regionName);
					
					if(regionName == "MX")
			        {
						RegionPrefix = "Mexican";
					}
					else
					{
						RegionPrefix = "Spanish";
					}
					
					Debug.Log("Set Spanish language to : " + RegionPrefix);
					break;
				
				case "English":
					RegionPrefix = "English";
						
					LocaleInstance = new AndroidJavaClass("java.util.Locale").CallStatic<AndroidJavaObject>("getDefault");
			        regionName = LocaleInstance.Call<string>("getCountry");
					
					Debug.Log("Language: " + regionName);
					
			        // Both "UK" and "GB" map to the English prefix; any other country falls back
			        // to US.
			        if(regionName == "UK" || regionName == "GB")
			        {
			            //Use UK English text
						RegionPrefix = "English";
						Debug.Log("System language is : English");
			        }
			        else
			        {
						Debug.Log("Language: " + regionName + " doesn't exist, switching to US");
			            //Use US English text
						RegionPrefix = "US";
						Debug.Log("System language is : US");
			        }
					break;
				default:
					Debug.Log(LanguageString + " is not a supported language. Reverting to US.");
					RegionPrefix = "US";
					break;
			}
		}
		else
		{
			Debug.Log("IS_INTERNATIONAL_BUILD = false");
			Debug.Log("System language is : US");
			RegionPrefix = "US";
		}
	}
}
