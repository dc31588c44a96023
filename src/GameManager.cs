/*
 * Runs one gameplay level. Start freezes time, hides the end panels and picks the help text and
 * any gun notice from the saved "level" preference. Update refreshes the level and kill labels and
 * recounts the "Enemy" and "Goats" objects every frame. When no enemies remain, checklevelunlock
 * saves the next level's unlock flag and gamefinshdone later shows a completion panel. When too
 * few goats remain, gameovercal shows the game-over panel. Pause and every end screen set
 * "guishow" to 2, which makes the input device script turn the mobile controls off.
 */
using UnityEngine;
using System.Collections; using UnityEngine.UI;

public class GameManager : MonoBehaviour {

public GameObject Pausepnl;
public GameObject lvelcmpltepnl;
public GameObject gameoverpnl;

public GameObject GameStartingBtn;

public GameObject gunInfoImage;

/// <summary>
/// Shown instead of lvelcmpltepnl when level 10 is finished.
/// </summary>
public GameObject lvelcompletedpnl;

public float GameTime;
public GameObject[] enemies;
public Text LevelNumber;
public Text helptext;
public Text gunInfo;
public Text killLabel;
/// <summary>
/// Set by gameovercal, and checked by checklevelunlock, so a lost level can no longer be completed.
/// </summary>
public bool gameover;
public bool paused;


private float time;
/// <summary>
/// Starts at 1 and becomes 2 after the first interstitial from an end screen, so game-over and
/// level-complete show at most one ad between them per scene load; pause does not check it.
/// </summary>
private int  adStep=1 ;


public GameObject gameplay;
public GameObject begain;
public GameObject player;
public GameObject camera;

public GameObject LevelMangerObj;

public GameObject AnimalAtackRedImage;
public GameObject PauseBtn;
public GameObject RadarMap;

private int levelNumber;
public GameObject[] Goat;
/// <summary>
/// Goat limit for game over, rewritten each frame in Update.
/// </summary>
private int valuegaots;

public AS_ActionCamera camScript; //get reference to the camera script

/// <summary>
/// Static, so it survives scene reloads; nextbtn sets it to the level that it opens, so a gun notice
/// shows when its level is reached by nextbtn, in this run or a later one.
/// </summary>
private static int gunInfoShow = 1; //the level that nextbtn opened last
public AdmobMIRETRA_Interstitial admobInter; // define admob call from game manager script  

void Start () {
PlayerPrefs.SetString("ShakeCamera","NotShakeCamera");
AnimalAtackRedImage.SetActive (false);
    
PauseBtn.SetActive (true);
RadarMap.SetActive (true);
PlayerPrefs.SetInt("guishow",1);
// Gameplay starts frozen; resume keeps timeScale at 0 while GameStartingBtn is still visible.
Time.timeScale = 0;
// GetComponent is called on the result of Find, so this throws if no object is named
// AS_ActionCamera.
camScript = GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>();
camScript.enabled = false;
gameover = false;
paused = false;
// kills is a static field on DamageManager, so it is reset here to stop the count carrying over a
// scene reload.
DamageManager.kills = 0;
 StartingGame();
 AudioListener.pause = false;

    // Level N names N+1 lions; a level outside 1–10 leaves helptext unchanged.
    if (PlayerPrefs.GetInt("level") == 1)
    {
        helptext.text = "Save Goats, '2' Lions are Coming to Tear Them"; 
    }
    if (PlayerPrefs.GetInt("level") == 2)
    {
        helptext.text = "Save Goats, '3' Lions are Coming to Tear Them";
    }
    if (PlayerPrefs.GetInt("level") == 3)
    {
        helptext.text = "Save Goats, '4' Lions are Coming to Tear Them";
       // The notice shows only if gunInfoShow, last set by nextbtn, is 3; the guns for levels 6
       // and 9 follow the same rule.
       if (gunInfoShow==3)
       {
            gunInfoImage.SetActive(true);
            gunInfo.text = "M16 Gun is Unlocked";
       }
    }
    if (PlayerPrefs.GetInt("level") == 4)
    {
        helptext.text = "Save Goats, '5' Lions are Coming to Tear Them";
    }
    if (PlayerPrefs.GetInt("level") == 5)
    {
        helptext.text = "Save Goats, '6' Lions are Coming to Tear Them";
    }
    if (PlayerPrefs.GetInt("level") == 6)
    {
        helptext.text = "Save Goats, '7' Lions are Coming to Tear Them";
       if (gunInfoShow == 6)
       {
           gunInfoImage.SetActive(true);
           gunInfo.text = "HK-MP5 Gun is Unlocked";
              
       }
    }
    if (PlayerPrefs.GetInt("level") == 7)
    {
        helptext.text = "Save Goats, '8' Lions are Coming to Tear Them";
    }

    if (PlayerPrefs.GetInt("level") == 8)
    {
        helptext.text = "Save Goats, '9' Lions are Coming to Tear Them";
    }

    if (PlayerPrefs.GetInt("level") == 9)
    {
        helptext.text = "Save Goats, '10' Lions are Coming to Tear Them";
        if (gunInfoShow==9)
        {
        gunInfoImage.SetActive(true);
            gunInfo.text = "MKH-11 Gun is Unlocked";

        }
    }
    if (PlayerPrefs.GetInt("level") == 10)
    {
        helptext.text = "Save Goats, '11' Lions are Coming to Tear Them";
    }


    // If the ad object is absent, admobInter stays null and every ad call below is skipped.
    if (GameObject.Find("AdmobMIRETRAInterstitialObject") != null)
{
    admobInter = GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent<AdmobMIRETRA_Interstitial>();
}
}
//---------fucntion called at stating of the game to hide all panels of gui
void StartingGame()
    {
        Pausepnl.SetActive(false);
        lvelcmpltepnl.SetActive(false);
        gameoverpnl.SetActive(false);

    }
void Update(){

// Example: with 3 goats found, 3 < 4 and gameovercal runs.
valuegaots = 4;
levelNumber = PlayerPrefs.GetInt("level");//instialize leveNumber Variable with level number
LevelNumber.text = "Level:" + levelNumber.ToString(); //show level number

// Rebuilt each frame; checklevelunlock reads the enemies array later through Invoke.
enemies = GameObject.FindGameObjectsWithTag("Enemy"); //check for animals
Goat = GameObject.FindGameObjectsWithTag("Goats");


        // Kill target is level+1, matching the help text.
        if (PlayerPrefs.GetInt("level")== 1)
      {
      // Example: at level 1 with one kill the label reads "Kills : 1/2".
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 2;
          //in level 1 total count of animal=2

        }
      if (PlayerPrefs.GetInt("level") == 2)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 3;
          //in level 2 total count of animal=3
      }
      if (PlayerPrefs.GetInt("level") == 3)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 4;
          //in level 3 total count of animal=4
      }

     if (PlayerPrefs.GetInt("level") == 4)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 5;
          //in level 4 total count of animal=5
      }

     if (PlayerPrefs.GetInt("level") == 5)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 6;
         //in level 5 total count of animal=6
      }
     if (PlayerPrefs.GetInt("level") == 6)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 7;
          //in level 6 total count of animal=7
      }

     if (PlayerPrefs.GetInt("level") == 7)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 8;
        //in level 7 total count of animal=8
      }
     if (PlayerPrefs.GetInt("level") == 8)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 9;
         //in level 8 total count of animal=9
      }

     if (PlayerPrefs.GetInt("level") == 9)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 10;
         //in level 9 total count of animal=10
      }

     if (PlayerPrefs.GetInt("level") == 10)
      {
      killLabel.text = "Kills : " + DamageManager.kills + "/" + 11;
         //in level 10 total count of animal=11
      }
//call verification function: if no animals are left, complete the level
    Invoke("checklevelunlock", .05f);
      

//call gameovercal when goats are less then the limit
    if (Goat.Length < valuegaots)
    {
      // gameovercal runs again every frame the goat count stays low; each call only sets flags and
      // schedules the panel.
      gameovercal();
    }
}

/// <summary>
/// Completes the level when the latest enemy scan was empty and the game is not lost: it saves the
/// unlock flag for the next level, then schedules gamefinshdone.
/// </summary>
void checklevelunlock()
{
    if (enemies.Length == 0 && !gameover)
    {
        PlayerPrefs.SetInt("guishow", 2);
        // Level 10 matches no branch, so nothing is unlocked after the last level.
        if (PlayerPrefs.GetInt("level") == 1)
        {
            PlayerPrefs.SetInt("levelunlock2", 1);
        }
        else
           if (PlayerPrefs.GetInt("level") == 2)
        {
            // Stored as 3, not 1, because GunSlection unlocks the second gun only when
            // levelunlock3 equals 3.
            PlayerPrefs.SetInt("levelunlock3", 3);
        }
        else if (PlayerPrefs.GetInt("level") == 3) {

            PlayerPrefs.SetInt("levelunlock4", 1);
        }
        else if (PlayerPrefs.GetInt("level") == 4)
        {

            PlayerPrefs.SetInt("levelunlock5", 1);
        }
        else if (PlayerPrefs.GetInt("level") == 5) {

            PlayerPrefs.SetInt("levelunlock6", 1);
        }
        else if (PlayerPrefs.GetInt("level") == 6) {

            PlayerPrefs.SetInt("levelunlock7", 1);
        }
        else if (PlayerPrefs.GetInt("level") == 7) {

            PlayerPrefs.SetInt("levelunlock8", 1);
        }
        else if (PlayerPrefs.GetInt("level") == 8) {

            PlayerPrefs.SetInt("levelunlock9", 1);
        }
        else if (PlayerPrefs.GetInt("level") == 9) {

            PlayerPrefs.SetInt("levelunlock10", 1);
        }
     
      // Scaled time, so the game keeps running for about a second before the panel freezes it.
      Invoke("gamefinshdone", 1.05f); //activate game complet function
    }

}

public void pause()
{
    RadarMap.SetActive(false);
    PauseBtn.SetActive(false);
    PlayerPrefs.SetInt("guishow", 2);
    Time.timeScale = 0;
    camScript.enabled = false;
    Pausepnl.SetActive(true);
    AudioListener.pause = true;
    // Shown on every pause, whatever adStep holds.
    if (admobInter != null)
        admobInter.showInterstitial();

}

/// <summary>
/// Start-button handler. Hiding the button is what later lets resume restore normal time. The
/// StratFirst message may have no receiver without raising an error.
/// </summary>
public void FirstStratingGame()
{
    LevelMangerObj.SendMessage("StratFirst", SendMessageOptions.DontRequireReceiver);
    GameStartingBtn.SetActive(false);
    camScript.enabled = true;
       
}

public void resume()
{
    RadarMap.SetActive(true);
    PauseBtn.SetActive(true);
    PlayerPrefs.SetInt("guishow", 1);
    Time.timeScale = GameStartingBtn.activeSelf ? 0 : 1; // before the start button, play stays frozen
    camScript.enabled = true;
    Pausepnl.SetActive(false);
    AudioListener.pause = false;

}

/// <summary>
/// gameover is set at once, so checklevelunlock stops completing the level; the panel follows 0.6 s
/// of scaled time later.
/// </summary>
void gameovercal()
{
    PlayerPrefs.SetInt("guishow", 2);
    gameover = true;
 Invoke("GameOverPanelCall",0.6f);

}

void GameOverPanelCall() {
    RadarMap.SetActive(false);
    PauseBtn.SetActive(false);
    camScript.enabled = false;
    gameoverpnl.SetActive(true);
    AudioListener.pause = true;
    Time.timeScale = 0;
    PlayerPrefs.GetInt("guishow",2);
    if (admobInter != null && adStep==1)
    {
        admobInter.showInterstitial();
        adStep = 2;
    }
   }

void Rediamgefalse() {
AnimalAtackRedImage.SetActive (false);
}

/// <summary>
/// Both branches freeze the game and show a panel: level 10 uses lvelcompletedpnl, and every other
/// level uses lvelcmpltepnl.
/// </summary>
void gamefinshdone()
{
   
    if (PlayerPrefs.GetInt("level") != 10)
    {
        RadarMap.SetActive(false);
        PauseBtn.SetActive(false);
        camScript.enabled = false;
        AudioListener.pause = true;
        PlayerPrefs.SetInt("guishow", 2);
        lvelcmpltepnl.SetActive(true);
       
        Time.timeScale = 0;
        if (admobInter != null && adStep==1)
        {
            admobInter.showInterstitial();
            adStep = 2;
        }
    }
    else
    {
      
        RadarMap.SetActive(false);
        PauseBtn.SetActive(false);
        camScript.enabled = false;
        AudioListener.pause = true;
        PlayerPrefs.SetInt("guishow", 2);
        lvelcompletedpnl.SetActive(true);
  
        Time.timeScale = 0;
        if (admobInter != null && adStep == 1)
        {
            admobInter.showInterstitial();
            adStep = 2;
        }

    }

}



/// <summary>
/// Reloads the current scene; Start in the new instance resets the panels, time and kills.
/// </summary>
public void Reply()
{
    //restart the game
Application.LoadLevel(Application.loadedLevel);
    Pausepnl.SetActive(false);
    lvelcmpltepnl.SetActive(false);
    gameoverpnl.SetActive(false);
    camScript.enabled = true;
    Time.timeScale = 1;

} 
public void mainmenu()
{
    Application.LoadLevel("MainMenu");
    // timeScale and AudioListener.pause are global, so they are restored here before the menu
    // scene runs.
    Time.timeScale = 1;
    AudioListener.pause = false;

}

/// <summary>
/// Example: at level 4 this saves level 5, reloads, and sets gunInfoShow to 5, which shows no
/// notice because only levels 3, 6 and 9 have one.
/// </summary>
public void nextbtn()
{
    //Go to next level
    PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
    Application.LoadLevel(Application.loadedLevel);
    Time.timeScale = 1;
    // Read after the increment, so it holds the level being opened.
    gunInfoShow = PlayerPrefs.GetInt("level");
    lvelcmpltepnl.SetActive(false);
    gameoverpnl.SetActive(false);
} 

}
