/*
 * Loads the scene named by LEVEL_TO_LOAD, first waiting for a main expansion (OBB) file when the
 * device needs one. Without that need, Start loads at once. Otherwise Update runs the check once,
 * starts a fetch if the main file is missing, and hands over to loadLevel, which polls until the
 * file exists.
 */
using UnityEngine;
using System.Collections;
using strange.examples.asyncronous;
using strange.extensions.signal.impl;

public class LoadingScreen : MonoBehaviour
{
	public UILabel mLoadingLabel;
	public GameObject mPawPatrolBadge;

	private bool mCheckDownload = true;
	private bool mDownloadingFile;
	private string mExpPath;
	
	private void Awake()
	{
		// Awake runs before any Start, so international setup is in place before loading begins.
		PawPatrol_Globals.SetupInternational();
	}

	void Start ()
	{
		if(AndroidInfo.NEEDS_OBB_FILE == false)
		{
			DoLevelLoad();
			mCheckDownload = false;
		}
	}
	
	private void DoLevelLoad()
	{
		Application.LoadLevelAsync(PawPatrol_Globals.LEVEL_TO_LOAD);
	}
	
	private void LoadingComplete()
	{
	}

	void Update()
	{
		// mCheckDownload is cleared on every path through this block, so the check runs in one
		// frame only.
		if(mCheckDownload && AndroidInfo.NEEDS_OBB_FILE)
		{
			mExpPath = GooglePlayDownloader.GetExpansionFilePath();
			if(mExpPath == null)
			{
				mCheckDownload = false;
				return;
			}
			string mainPath = GooglePlayDownloader.GetMainOBBPath(mExpPath);
			if(mainPath == null)
			{
				if(AndroidInfo.NOOK)
				{
					downloadNookExpansion(GooglePlayDownloader.NOOK_EXPANSION_URL + GooglePlayDownloader.GetMainOBBName(), mExpPath, GooglePlayDownloader.GetMainOBBName());
				}
				else
				{
					GooglePlayDownloader.FetchOBB();
				}
			}
			StartCoroutine(loadLevel());
			mCheckDownload = false;
		}
	}

	protected IEnumerator loadLevel()
	{
		string mainPath;
		do
		{
			// Polls every 0.5 seconds, so the load starts up to half a second after the file
			// appears.
			yield return new WaitForSeconds(0.5f);
			mainPath = GooglePlayDownloader.GetMainOBBPath(mExpPath);			
		} while (mainPath == null);
		
		if( !mDownloadingFile)
		{
			DoLevelLoad();
		}
	}
    
    //custom code to download nook expansion file
	private static void downloadNookExpansion(string aObbUrl, string aObbDestinationFilePath, string aObbDestinationFileName)
	{
		using(AndroidJavaClass helper = new AndroidJavaClass("com.bravavel.ppsab.PawPatrolActivityExt"))
		{
			helper.CallStatic("downloadNookExpansion", aObbUrl, aObbDestinationFilePath, aObbDestinationFileName);
		}
	}

}
