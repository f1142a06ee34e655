/*
 * Runs one level scene. Awake derives the level number from the scene index, loads that level's
 * cage, bear and collision targets and its time limit, and finds the cameras and the car. After
 * OKbuttonClick, Update counts the time down and shows time-up when it runs out. Parking and
 * animation scripts reach the manager through the static instance to start CRLevelComplete and
 * LevelComplete. Pause, failure, completion and time-up change Time.timeScale and the audio
 * volume, and the resume and scene-loading handlers restore the time scale.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using GoogleMobileAds.Api;
namespace Jaldevo
{
    public class GameManager : MonoBehaviour
    {
        public GameObject Timer;
        private int levelCages;
        private int levelBears;
        private int levelCollisions;

        public GameObject player;
        private Transform playerCar;
        private Transform levelCam;

        public Transform[] playerCarSpawnPoints;

        public GameObject pasuePanel;
        public GameObject loading;
        public GameObject levelCompleteDialog;
        public GameObject levelFialedDialog;
        public GameObject levelTimeUp;

        public Text objectIveText;
        public int[] levelHits;
        public Text hitText;
        Text timeText;
        public Text levelCompleteTime;

        /// <summary>
        /// Set in Awake, so the most recently awakened manager wins. Other scripts must not use it
        /// before this Awake has run.
        /// </summary>
        public static GameManager instance;

        int vehicleNo;
        [HideInInspector]
        int enemyRand;

        int hitCount;
        int levelPrefs;

        bool isGameOver;
        bool canCalculateTime;

        float myTime;
        bool levelcomplete;
        IEnumerator adWait;
        void Awake()
        {
            levelcomplete = false;
            instance = this;
            // Example: scene index 3 gives level 2. This must run before
            // SetCagesObjectivesAndTime, which switches on this number.
            LevelSelcectionScript.selectedLevelNumber = Application.loadedLevel - 1;
            levelCam = GameObject.Find("LevelCamAnimation").GetComponent<Transform>();
            SetCagesObjectivesAndTime();
            // Scenes with build index 2 or 7 skip the car lookup, so playerCar stays null there.
            // CRLevelComplete uses the same check before touching it.
            if (CheckIfLevelNumberIsNot(2, 7))
            {
                playerCar = FindObjectOfType<RCCCarCamera>().playerCar.transform;
            }
            timeText = Timer.GetComponentInChildren<Text>();
            // The timer stays hidden and stopped until OKbuttonClick.
            Timer.SetActive(false);
            AudioListener.volume = 1;

            levelPrefs = LevelSelcectionScript.selectedLevelNumber;

            // The time scale carries over between scenes, and pausing or finishing sets it near or
            // at zero.
            Time.timeScale = 1;
        }
        public void SHowAdmob()
        {
        }
        void Start()
        {
            Initialize();
        }
        void Update()
        {
            if (canCalculateTime)
            {
                TimeCalculation();
            }
        }
        /// <summary>
        /// Hands the view to the level-complete camera animation and freezes the car. The
        /// three-second wait ends the coroutine without any further step.
        /// </summary>
        public IEnumerator CRLevelComplete()
        {
            levelcomplete = true;
            levelCam.GetChild(0).GetComponent<Camera>().enabled = true;
            levelCam.GetComponent<Animator>().enabled = true;
            if (CheckIfLevelNumberIsNot(2, 7))
            {
                playerCar.GetComponent<RCCCarControllerV2>().canControl = false;
                playerCar.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            }
            yield return new WaitForSeconds(3f);
        }
        void Initialize()
        {
            canCalculateTime = false;
            player.SetActive(true);
        }
        /// <summary>
        /// Any field a case does not set keeps its earlier value, zero on a fresh load. For
        /// example, level 6 never sets levelCollisions. The default case leaves myTime at 0, so
        /// time-up comes within two frames of the timer starting.
        /// </summary>
        void SetCagesObjectivesAndTime()
        {
            switch (LevelSelcectionScript.selectedLevelNumber)
            {
                case 0:
                    levelCollisions = 3;
                    myTime = 90;
                    break;
                case 1:
                    levelBears = 2;
                    levelCollisions = 2;
                    myTime =60;
                    break;
                case 2:
                    levelCages = 2;
                    levelCollisions = 5;
                    myTime = 250;
                    break;
                case 3:
                    levelCollisions = 5;
                    myTime = 100;
                    break;
                case 4:
                    levelCages = 2;
                    levelCollisions = 5;
                    myTime = 250;
                    break;
                case 5:
                    levelCages = 0;
                    levelCollisions = 3;
                    myTime = 120;
                    break;
                case 6:
                    levelBears = 2;
                    myTime = 60;
                    break;
                case 7:
                    levelCages = 8;
                    levelCollisions = 5;
                    myTime = 250;
                    break;
                case 8:
                    levelCages = 0;
                    levelCollisions = 5;
                    myTime = 110;
                    break;
                case 9:
                    levelCages = 10;
                    levelCollisions = 5;
                    myTime = 220;
                    break;
                default:
                    levelCages = 0;
                    levelCollisions = 0;
                    break;
            }
        }
        public void OKbuttonClick()
        {
            Timer.SetActive(true);
            canCalculateTime = true;
        }
        /// <summary>
        /// WaitForSeconds uses scaled time, so at a scale of 0.3 the wait lasts about ten real
        /// seconds. A missing TotalEarning key reads as 0, so the first award stores 150.
        /// </summary>
        public IEnumerator wait()
        {
            Time.timeScale = 0.3f;
            yield return new WaitForSeconds(3f);
            PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 150);
            LevelComplete();
            StopCoroutine(wait());
        }
        /// <summary>
        /// Returns true only if the loaded scene index differs from every given number. Example: a
        /// call with (2, 7) in scene 7 counts 1 of 2 and returns false. An empty list returns true.
        /// </summary>
        bool CheckIfLevelNumberIsNot(params int[] levelNums)
        {
            int count = 0;
            foreach (int i in levelNums)
            {
                if (Application.loadedLevel != i)
                    count++;
            }
            if (count == levelNums.Length)
                return true;
            return false;
        }
        /// <summary>
        /// Once the level is complete, the clock stops. Below 60 the display shows whole seconds,
        /// such as "45Sec". Otherwise it shows minutes and seconds, so 125.7 shows as "2:05".
        /// </summary>
        void TimeCalculation()
        {
            if (levelcomplete)
            {
                return;
            }
            else
            {
                if (myTime >= 0 && !isGameOver)
                {
                    myTime -= Time.deltaTime;
                    if (myTime < 60)
                    {
                        timeText.text = ((int)myTime).ToString() + "Sec";
                    }
                    else
                    {
                        timeText.text = string.Format("{0}:{1:00}", (int)myTime / 60, (int)myTime % 60);
                    }
                }
                else
                {
                    // This is reached the frame after myTime drops below zero, and again on every
                    // later frame, because isGameOver keeps this branch selected.
                    TimeUp();
                    isGameOver = true;
                }
            }
           
        }
        public void Restart()
        {
            loading.SetActive(true);
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
        }
        public void PasueButtonClick()
        {
            // The coroutine is stored in adWait so that Resume can stop it.
            StartCoroutine(adWait = ShowUnityAdWhenReady());
            AudioListener.volume = 0;
            pasuePanel.SetActive(true);
            // The tiny, nonzero scale nearly freezes gameplay.
            Time.timeScale = 0.00001f;
        }
        /// <summary>
        /// Polls every half second in real time, so it keeps running under the paused time scale.
        /// </summary>
        IEnumerator ShowUnityAdWhenReady()
        {
            while (!Advertisement.IsReady())
            {
                yield return new WaitForSecondsRealtime(0.5f);
            }
            Advertisement.Show();
        }
        public void Menu()
        {
            loading.SetActive(true);
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
        }
        public void Resume()
        {
            StopCoroutine(adWait);
            Time.timeScale = 1;
            AudioListener.volume = 1;
            pasuePanel.SetActive(false);
        }
        public void NextButtonClick()
        {
            Time.timeScale = 1;
            // Loads the scene by name. Example: from level 3 it loads "Level4".
            LevelSelcectionScript.selectedLevelNumber = LevelSelcectionScript.selectedLevelNumber + 1;
            Application.LoadLevel("Level" + LevelSelcectionScript.selectedLevelNumber);
        }
        public void LevelComplete()
        {
            ShowInterstitial();
            Time.timeScale = 0;
            AudioListener.volume = 0;
          
            // Only completing the highest unlocked level unlocks the next one. Example: with
            // UnlockedLevel at 4, finishing level 3 stores 5, while replaying level 1 changes
            // nothing. Levels 10 and above never unlock anything.
            if (LevelSelcectionScript.selectedLevelNumber < 10)
            {
                if (LevelSelcectionScript.selectedLevelNumber == PlayerPrefs.GetInt("UnlockedLevel") -1)
                {

                    PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
                }
            }
            levelCompleteDialog.SetActive(true);
        }
        public void LevelFailed()
        {
            ShowInterstitial();
            Time.timeScale = 0;
            AudioListener.volume = 0;
            levelFialedDialog.SetActive(true);
        }
        void ShowInterstitial()
        {
            AdsTest._ShowAdmobIntertitial();
        }
        /// <summary>
        /// Freezes play and mutes audio, with no advert, unlike LevelFailed.
        /// </summary>
        public void TimeUp()
        {
            Time.timeScale = 0;
            AudioListener.volume = 0;
            levelTimeUp.SetActive(true);
        }
        public int getLevelCages()
        {
            return levelCages;
        }
        public int getLevelCollisions()
        {
            return levelCollisions;
        }
        public int getLevelBears()
        {
            return levelBears;
        }
        public GameObject getPlayer()
        {
            return player;
        }
        public Transform getLevelCam()
        {
            return levelCam;
        }
    }
}
