/*
 * Drives the gun selection menu. GunNext and GunPrevious step an index from 1 to 4 and pass it to
 * gunlselections. That method shows the matching gun, saves it as "Gunslect" and enables either
 * the play button or the locked play button. Guns 2 to 4 depend on the unlock flags the gameplay
 * manager writes when levels 2, 5 and 8 are finished. GamePlayScene loads the gameplay scene. The
 * lock panel's close button appears half a second after the panel.
 */
using UnityEngine;
using System.Collections; using UnityEngine.UI;

public class GunSlection : MonoBehaviour {
    /// <summary>
    /// curentgun stays between 1 and totalgun, so Guns needs at least four entries.
    /// </summary>
    int totalgun = 4;
    int curentgun = 1;
    public GameObject[] Guns;
    public GameObject GunLockImage;
    public Text Guninfo;

    public GameObject playbtn;
    public GameObject LockPanel;
    public GameObject LockPlayBtn;
    public GameObject HideBtnLockPnl;
    public GameObject loadingpnl;

    void Start()
    {
        loadingpnl.SetActive(false);
        LockPanel.SetActive(false);
        HideBtnLockPnl.SetActive(false);
    }


    /// <summary>
    /// A GunNum outside 1–4 matches no case and changes nothing.
    /// </summary>
    public void gunlselections(int GunNum)
    {

    switch (GunNum)
    {
        case 1:
            Guns[0].SetActive(true);Guns[1].SetActive(false); Guns[2].SetActive(false); Guns[3].SetActive(false);
                GunLockImage.SetActive(false);
                PlayerPrefs.SetInt("Gunslect", 1);//instialized the gunslect value 
                playbtn.SetActive(true);
                LockPlayBtn.SetActive(false);
            break;
        case 2:
                Guns[0].SetActive(false); Guns[1].SetActive(true); Guns[2].SetActive(false); Guns[3].SetActive(false);
                // The choice is saved even when the gun is locked; only swapping in LockPlayBtn
                // keeps the player from starting with it.
                PlayerPrefs.SetInt("Gunslect", 2); //instialized the gunslect value
                // levelunlock3 is written as 3 when level 2 is completed.
                if (PlayerPrefs.GetInt("levelunlock3")==3)
                {
                     playbtn.SetActive(true);
                     LockPlayBtn.SetActive(false);
 
                  GunLockImage.SetActive(false);
                
                 }
                else
                {
                    GunLockImage.SetActive(true);
                    playbtn.SetActive(false);
                    LockPlayBtn.SetActive(true);
                Guninfo.text = "Complete First '2' Mission to Unlock";
                }
            break;
        case 3:
                Guns[0].SetActive(false); Guns[1].SetActive(false); Guns[2].SetActive(true); Guns[3].SetActive(false);
                PlayerPrefs.SetInt("Gunslect", 3); //instialized the gunslect value
                // Set when level 5 is completed.
                if (PlayerPrefs.GetInt("levelunlock6") == 1)
                {
                    playbtn.SetActive(true);
                    LockPlayBtn.SetActive(false);
                    GunLockImage.SetActive(false);
                    
                }
                else
                {
                    GunLockImage.SetActive(true);
                    LockPlayBtn.SetActive(true);
                    playbtn.SetActive(false);
                    Guninfo.text = "Complete First '5' Mission to Unlock";
                }
            break;
        case 4:
               
                Guns[0].SetActive(false); Guns[1].SetActive(false); Guns[2].SetActive(false); Guns[3].SetActive(true);
                PlayerPrefs.SetInt("Gunslect", 4); //instialized the gunslect value
                // Set when level 8 is completed.
                if (PlayerPrefs.GetInt("levelunlock9") == 1)
                {
                    playbtn.SetActive(true);
                    LockPlayBtn.SetActive(false);
                    GunLockImage.SetActive(false);
                    
                }
                else
                {
                    GunLockImage.SetActive(true);
                    playbtn.SetActive(false);
                    LockPlayBtn.SetActive(true);
                    Guninfo.text = "Complete First '8' Mission to Unlock";
                }
            break;
    }

    }
    public void GunNext()
    {
        // At the last gun the else branch shows it again instead of wrapping to the first.
        if (curentgun < totalgun)
        {
            curentgun = curentgun + 1;   
            gunlselections(curentgun);
        }
        else
        {
            curentgun = totalgun;
            gunlselections(curentgun);
        }
    }
    public void GunPrevious()
    {
        // At the first gun the else branch shows it again instead of wrapping to the last.
        if (curentgun > 1)
        {
            curentgun--;
            Debug.Log(curentgun);
            gunlselections(curentgun);
        }
        else
        {
            curentgun = 1;
            gunlselections(curentgun);
        }

    }

    public void GamePlayScene()
    {
        // Shown first, so the loading panel is visible while the scene loads.
        loadingpnl.SetActive(true);
        PlayerPrefs.SetInt("FirstTimeRun", 1);
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level", 1)); // a first play starts at level 1
        Application.LoadLevel("GamePlay1");
    }

    public void ShowLockPanel()
    {
        StartCoroutine(PlayBtnShowPanel());
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so the hide button appears only while timeScale is above
    /// 0.
    /// </summary>
    IEnumerator PlayBtnShowPanel()
    {
        LockPanel.SetActive(true);
        yield return new WaitForSeconds(.5f);
        HideBtnLockPnl.SetActive(true);

    }

    public void HideLockPanel()
    {
        LockPanel.SetActive(false);
        HideBtnLockPnl.SetActive(false);
    }
}
