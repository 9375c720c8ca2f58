/*
 * In Start, first sets a landscape-left orientation, then loads the Economy text asset from
 * Resources and passes it to cAppManager.GameLaunched.
 */
using UnityEngine;


using DebugUtility;

public class eLoadingSceneHelper : MonoBehaviour {

    void Start()
    {
        
        SetGameOrientation();
        LoadOfflineEconomy();
    }

    void SetGameOrientation()
    {

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToLandscapeLeft = false;
    }

    void LoadOfflineEconomy(){
        // If the resource is missing or is not a TextAsset, the "as" cast yields null, and that
        // null is passed to GameLaunched.
        TextAsset fileData = Resources.Load("Economy") as TextAsset;

        cAppManager.GameLaunched(fileData);
    }
    
}
