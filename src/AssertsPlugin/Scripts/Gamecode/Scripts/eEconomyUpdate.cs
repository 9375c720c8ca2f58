/*
 * Loads the game economy at startup. It fetches a version number from a server text file, then
 * loads the asset bundle for that version through Unity's cache and passes the bundle's main text
 * asset to the settings loader. If the version file fails or its text is not an integer, the last
 * version stored in PlayerPrefs is used instead. With no stored version, or when a bundle download
 * fails, the economy comes from the local Resources copy. The stored version is updated only after
 * a bundle has loaded and been handed to the loader.
 */
using UnityEngine;
using System;
using System.Collections;

public class eEconomyUpdate : MonoBehaviour {
	/// <summary>
	/// PlayerPrefs key for the last version whose bundle loaded; the default of -1 read below means
	/// no bundle has loaded yet.
	/// </summary>
	const string kEconomyVersion = "kEconomyVersion";
	TextAsset economyData;	
	
	void Awake(){
		StartCoroutine(LoadOnlineEconomy());
	}
	IEnumerator LoadOnlineEconomy(){
		string versionUrl = GetVersionUrl();
		WWW www1 = new WWW(versionUrl);
		yield return www1;		
		int version;
		if(www1.error==null && int.TryParse(www1.text, out version)){
			DebugUtility.Debug.Log("Version file downloaded...........");
				StartCoroutine(DownloadAndCacheEconomy(version));
		}else{
			int prefVersion = PlayerPrefs.GetInt(kEconomyVersion,-1);
			DebugUtility.Debug.Log("Error downloading version file, pref version is ......."+prefVersion);
			if(prefVersion!=-1){
				StartCoroutine(DownloadAndCacheEconomy(prefVersion));
			}else{
				DebugUtility.Debug.Log("version not found in prefs..........");
				LoadOfflineEconomy();
			}
		}		
	}
	
	IEnumerator DownloadAndCacheEconomy(int version){
		string url = GetBundleUrl();		
        while (!Caching.ready)
           yield return null;
		DebugUtility.Debug.Log("Bundle version        "+version);
		DebugUtility.Debug.Log("Bundle url        "+url);
        // LoadFromCacheOrDownload keys the cache by URL and version, so a new version number
        // forces a fresh download while a repeated number reuses the cached bundle.
        using(WWW www = WWW.LoadFromCacheOrDownload (url, version)){
			yield return www;
			if (www.error != null){
                LoadOfflineEconomy();
				// The throw comes after the offline load, so the local economy is already in place
				// when the coroutine ends with this error.
				throw new Exception("WWW download had an error:" + www.error);}
			
			AssetBundle bundle = www.assetBundle;
            if (bundle != null){
				economyData = bundle.mainAsset as TextAsset;
				cSettingsLoader.LoadEconomy(economyData);
				PlayerPrefs.SetInt(kEconomyVersion,version);
				DebugUtility.Debug.Log("Bundle Downloaded sucessfully......\n"+economyData.text);
                // Unload(false) releases the bundle but keeps the text asset already taken from
                // it.
                bundle.Unload(false);
				}else{
          		DebugUtility.Debug.Log("Bundle is not downlaoded properly..................");
                LoadOfflineEconomy();
            }
       	}
	}
	
	void LoadOfflineEconomy(){
		DebugUtility.Debug.Log("Loading Economy from resources........");
		TextAsset economyText = (Resources.Load("Economy") as TextAsset);
		cSettingsLoader.LoadEconomy(economyText);
	}
	
	 string GetBundleUrl(){
		if(!gSimulation.isDevelopmentBuild){
			return gSimulation.assetBundleURL_Live+"live_coinparty_android_4_1_5.unity3d";
		}else{
			return gSimulation.assetBundleURL_Dev+"dev_coinparty_android_4_1_5.unity3d";
		}
	}
	
	string GetVersionUrl(){
		if(!gSimulation.isDevelopmentBuild){
			return gSimulation.assetBundleURL_Live+"live_coinparty_android_4_1_5_version.txt";
		}else{
			return gSimulation.assetBundleURL_Dev+"dev_coinparty_android_4_1_5_version.txt";
		}
	}
}
