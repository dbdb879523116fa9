/*
 * Each frame, reads progress values from PlayerPreferences, CharacterPrefs and PlayerPrefs and
 * compares them with fixed milestones for seventeen achievements. Their states are stored through
 * PlayerPreferences under the keys "Ach_1" to "Ach_17". Every achievement goes through the same
 * two steps. First, a milestone test lifts its state from 0 to 1. Second, a step that depends on
 * the scene celebrates it, reports it, or both. In build index 1, celebration runs through
 * SetTextValues (sound, stored counters, counter text) and the confetti; in other scenes it shows
 * the matching achievementsArray object. Reports go to Unity's Social API using achievement_Id,
 * and CloseConfetties is scheduled through Invoke to hide the confetti again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Checks every milestone each frame and moves each achievement through four stored states: 0
/// locked, 1 unlocked but not yet reported, 2 reported, 3 counted in scene 1 while signed out and
/// not yet reported. Each state is written before its effects run, so a later frame never repeats
/// them.
/// </summary>
public class Achievement_Prefs : MonoBehaviour
{
    /// <summary>
    /// Created with new in Start and read in Update for the coin total, the last distance, the
    /// games played, the rate-button value and the remove-ads value.
    /// </summary>
    PlayerPreferences playerPrefrences;
    /// <summary>
    /// Created with new in Start; supplies the lock values for "Level 2", "Level 3" and "Level 4"
    /// and the unlocked car count.
    /// </summary>
    CharacterPrefs characterPrefs;
    /// <summary>
    /// Popups shown outside scene 1, one per achievement: entry i-1 belongs to "Ach_i". The array
    /// needs at least 17 entries, or the unlock step throws an IndexOutOfRangeException when it
    /// reaches a missing index.
    /// </summary>
    public GameObject[] achievementsArray;
    bool achievementUnlocked;
    /// <summary>
    /// SetTextValues checks this for null; when it is unassigned, SetTextValues skips the sound,
    /// the counter updates and all UI changes.
    /// </summary>
    public GameObject newTextOnAchievementBttn;
    /// <summary>
    /// Its first child must carry a UnityEngine.UI.Text, because SetTextValues writes the stored
    /// new-achievement count into that Text.
    /// </summary>
    public GameObject AchievmentCounterText;
    public GameObject achievementUnlockedParticles;
    /// <summary>
    /// Shown on every celebration in both scene branches, and hidden again only by CloseConfetties.
    /// </summary>
    public GameObject confetties;
    /// <summary>
    /// Platform achievement IDs passed to Social.ReportProgress, in the same order as
    /// achievementsArray: entry i-1 is reported for "Ach_i". The array needs 17 entries before any
    /// report runs.
    /// </summary>
    public string[] achievement_Id;
    /// <summary>
    /// Fetched only in scene 1. That is the only scene where Update calls SetTextValues, which is
    /// the only method here that plays a sound.
    /// </summary>
    AudioSource audioSource;
    public AudioClip achievmentSound;

    
    /// <summary>
    /// Runs before the first Update, so both preference helpers exist by the time Update reads
    /// them.
    /// </summary>
    void Start()
    {
        characterPrefs = new CharacterPrefs();
        playerPrefrences = new PlayerPreferences();

        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            // In scene 1, this GameObject needs an AudioSource so that SetTextValues can play
            // achievmentSound through it.
            audioSource = GetComponent<AudioSource>();
        }
    }
    
    // Update is called once per frame
    void Update()
    {
        // Milestone for "Ach_1": a total of at least 100 coins. The test only moves a state away
        // from 0, and nothing in this class writes 0, so a later drop below 100 coins never
        // relocks it.
        if (playerPrefrences.GetTotalCoins() >= 100)            // 1
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_1")==0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_1",1);

                // In scene 1 nothing is shown at this point. The scene-1 branch further down finds
                // the same state 1 within this frame and runs the celebration there instead.
                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[0].SetActive(true);
                    confetties.SetActive(true);
                    // Each Invoke queues a separate call. If several unlocks happen within 3
                    // seconds, the earliest pending call hides the confetti for all of them. For
                    // example, unlocks at 0 s and 2 s schedule hides at 3 s and 5 s, and the
                    // confetti disappears at 3 s.
                    Invoke("CloseConfetties", 3);
                }
            }
        }

        // Outside scene 1, reporting waits for authentication. The state stays 1 or 3 until a frame
        // where the user is signed in, so the report is retried later.
        if (SceneManager.GetActiveScene().buildIndex!=1)
        {
            if (Social.localUser.authenticated)
            {
                // Outside scene 1, an unlock that happens while signed in is reported in the same
                // frame, because the test just above has already set the state to 1.
                if (PlayerPreferences.GetAchievementUnlocked("Ach_1") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_1") == 3)
                {
                    // The callback does nothing with its success flag. The next line sets the
                    // state to 2 as soon as the call is made, without waiting for the result.
                    Social.ReportProgress(achievement_Id[0], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_1", 2);
                }
            }
        }
        else
        {

            // In scene 1, state 1 moves on in this same frame: to 2 when the user is authenticated,
            // else to 3, which a later scene reports once the user is signed in.
            if (PlayerPreferences.GetAchievementUnlocked("Ach_1") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[0], 100.0f, (bool success) => {
                    });
                }
                
                // A state 1 carried over from another scene where no user was signed in also
                // reaches this branch. It then gets the sound, counter increase and confetti the
                // next time scene 1 runs.
                SetTextValues();
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                // Authentication is read again here, so the stored state matches whether the
                // report call just above was made.
                PlayerPreferences.SetAchievementUnlocked("Ach_1", Social.localUser.authenticated ? 2 : 3);

                
            }
            
        }

        // Milestone for "Ach_2": at least 300 coins. Each coin milestone is tested on its own.
        // With 700 coins on the first frame, "Ach_1", "Ach_2" and "Ach_3" all leave 0 in the same
        // Update. In scene 1, SetTextValues then runs three times and both stored counters rise by
        // 3.
        if (playerPrefrences.GetTotalCoins() >= 300)              // 2
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_2") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_2", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[1].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }                    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                // Each achievement has its own authentication test and state check. In one
                // signed-in frame outside scene 1, every state still at 1 or 3 is reported, with
                // one ReportProgress call per achievement.
                if (PlayerPreferences.GetAchievementUnlocked("Ach_2") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_2") == 3)
                {
                    Social.ReportProgress(achievement_Id[1], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_2", 2);
                }
            }

        }
        else
        {

            if (PlayerPreferences.GetAchievementUnlocked("Ach_2") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[1], 100.0f, (bool success) => {
                    });
                }
                    

                // Here the confetti starts before SetTextValues runs; in the "Ach_1" block the
                // order is reversed. Both calls only switch objects on and change counters, so the
                // order does not change the result.
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();
                PlayerPreferences.SetAchievementUnlocked("Ach_2", Social.localUser.authenticated ? 2 : 3);
            }

        }




        // Milestone for "Ach_3": at least 600 coins.
        if (playerPrefrences.GetTotalCoins() >= 600)            // 3
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_3") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_3", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[2].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }                    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_3") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_3") == 3)
                {
                    // Reporting always sends 100.0f, so each achievement is reported as fully
                    // complete in a single call, never as partial progress.
                    Social.ReportProgress(achievement_Id[2], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_3", 2);
                }
            }

        }
        else
        {

            if (PlayerPreferences.GetAchievementUnlocked("Ach_3") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[2], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();
                // In scene 1, a state of 3 is left as it is: the branch above acts only on 1. So
                // an achievement counted while signed out is not celebrated a second time.
                PlayerPreferences.SetAchievementUnlocked("Ach_3", Social.localUser.authenticated ? 2 : 3);
            }

        }


        // Milestone for "Ach_4": at least 1000 coins.
        if (playerPrefrences.GetTotalCoins() >= 1000)               // 4
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_4") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_4", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[3].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_4") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_4") == 3)
                {
                    // The value at index 3 of achievement_Id is the one reported for "Ach_4",
                    // following the same i-1 rule as every other achievement.
                    Social.ReportProgress(achievement_Id[3], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_4", 2);
                }
            }
        }
        else
        {
            
            if (PlayerPreferences.GetAchievementUnlocked("Ach_4") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[3], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();
                PlayerPreferences.SetAchievementUnlocked("Ach_4", Social.localUser.authenticated ? 2 : 3);
            }
                
        }


        // Milestone for "Ach_5": at least 2000 coins.
        if (playerPrefrences.GetTotalCoins() >= 2000)               // 5
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_5") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_5", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[4].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }
            
        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_5") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_5") == 3)
                {
                    Social.ReportProgress(achievement_Id[4], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_5", 2);
                }
            }
        }
        else
        {

            if (PlayerPreferences.GetAchievementUnlocked("Ach_5") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[4], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();
                PlayerPreferences.SetAchievementUnlocked("Ach_5", Social.localUser.authenticated ? 2 : 3);
            }
                
        }

        // Milestone for "Ach_6": at least 2500 coins.
        if (playerPrefrences.GetTotalCoins() >= 2500)               // 6
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_6") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_6", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[5].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex!=1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_6") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_6") == 3)
                {
                    Social.ReportProgress(achievement_Id[5], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_6", 2);
                }
            }
        }
        else
        {
            
            if(PlayerPreferences.GetAchievementUnlocked("Ach_6")==1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[5], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();

                // Example: if the user is signed out here, the state becomes 3. When the user
                // later signs in and another scene runs, the other-scene branch reports it and
                // stores 2.
                PlayerPreferences.SetAchievementUnlocked("Ach_6", Social.localUser.authenticated ? 2 : 3);
            }

        }

        // Milestone for "Ach_7": at least 3000 coins.
        if (playerPrefrences.GetTotalCoins() >= 3000)               // 7
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_7") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_7", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[6].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_7") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_7") == 3)
                {
                    Social.ReportProgress(achievement_Id[6], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_7", 2);
                }
            }
        }
        else
        {
            
            if(PlayerPreferences.GetAchievementUnlocked("Ach_7")==1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[6], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();
                PlayerPreferences.SetAchievementUnlocked("Ach_7", Social.localUser.authenticated ? 2 : 3);
            }
                
        }

        // Milestone for "Ach_8": GetLastDistance of at least 200. Unlike the coin milestones, this
        // reads a single value from GetLastDistance rather than a running total. Once unlocked, a
        // later smaller value cannot relock it.
        if (playerPrefrences.GetLastDistance() >= 200)          // 8
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_8") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_8", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[7].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_8") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_8") == 3)
                {
                    // Reporting outside scene 1 does not touch the popup or the confetti. Those
                    // run only in the unlock step above, when the state leaves 0.
                    Social.ReportProgress(achievement_Id[7], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_8", 2);
                }
            }
        }
        else
        {

            if (PlayerPreferences.GetAchievementUnlocked("Ach_8") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[7], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();

                PlayerPreferences.SetAchievementUnlocked("Ach_8", Social.localUser.authenticated ? 2 : 3);
            }
                
        }

        // Milestone for "Ach_9": GetLock("Level 2") must return exactly 1. Any other value leaves
        // the state at 0.
        if (characterPrefs.GetLock("Level 2") == 1)          // 9
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_9") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_9", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[8].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }
            
        if (SceneManager.GetActiveScene().buildIndex!=1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_9") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_9") == 3)
                {
                    Social.ReportProgress(achievement_Id[8], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_9", 2);
                }
            }
        }
        else
        {
            
                // The same step as in the other blocks: act only on state 1 and finish with 2 or
                // 3.
                if (PlayerPreferences.GetAchievementUnlocked("Ach_9") == 1)
                {
                    if (Social.localUser.authenticated)
                    {
                        Social.ReportProgress(achievement_Id[8], 100.0f, (bool success) => {
                        });
                    }
                        
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                    SetTextValues();

                    PlayerPreferences.SetAchievementUnlocked("Ach_9", Social.localUser.authenticated ? 2 : 3);
                }

        }

        // Milestone for "Ach_10": GetLock("Level 3") must return exactly 1.
        if (characterPrefs.GetLock("Level 3") == 1)      // 10
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_10") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_10", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[9].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated) 
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_10") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_10") == 3)
                {
                    Social.ReportProgress(achievement_Id[9], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_10", 2);
                }
            }
            
        }
        else
        {
            
            if (PlayerPreferences.GetAchievementUnlocked("Ach_10") == 1)
            {
                if (Social.localUser.authenticated) 
                {
                    Social.ReportProgress(achievement_Id[9], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();
                PlayerPreferences.SetAchievementUnlocked("Ach_10", Social.localUser.authenticated ? 2 : 3);
            }
                
        }

        // Milestone for "Ach_11": at least 10 games played.
        if (playerPrefrences.GetGamePlayed() >= 10)      // 11
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_11") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_11", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[10].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_11") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_11") == 3)
                {
                    Social.ReportProgress(achievement_Id[10], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_11", 2);
                }
            }
            
        }
        else
        {
            
            if (PlayerPreferences.GetAchievementUnlocked("Ach_11") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[10], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();

                PlayerPreferences.SetAchievementUnlocked("Ach_11", Social.localUser.authenticated ? 2 : 3);
            }

        }

        // Milestone for "Ach_12": at least 20 games played. Both game-count milestones read the
        // same value, so a count that jumps straight to 20 unlocks "Ach_11" and "Ach_12" in one
        // frame.
        if (playerPrefrences.GetGamePlayed() >= 20)      //12
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_12") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_12", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[11].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_12") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_12") == 3)
                {
                    Social.ReportProgress(achievement_Id[11], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_12", 2);
                }
            }
            
        }
        else
        {

            if (PlayerPreferences.GetAchievementUnlocked("Ach_12") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[11], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();

                PlayerPreferences.SetAchievementUnlocked("Ach_12", Social.localUser.authenticated ? 2 : 3);
            }
                
        }



        // Milestone for "Ach_13": GetRateBtn must return exactly 1. Any other value, larger ones
        // included, does not unlock it.
        if (playerPrefrences.GetRateBtn() == 1)          //13
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_13") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_13", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[12].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_13") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_13") == 3)
                {
                    Social.ReportProgress(achievement_Id[12], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_13", 2);
                }
            }
            
        }
        else
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_13") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[12], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();
                PlayerPreferences.SetAchievementUnlocked("Ach_13", Social.localUser.authenticated ? 2 : 3);
            }
                
        }

        // Milestone for "Ach_14": at least 5000 coins. This block comes after the non-coin blocks,
        // but each block is independent, so the order of blocks only decides the order of calls
        // within one frame.
        if (playerPrefrences.GetTotalCoins() >= 5000)       //14
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_14") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_14", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[13].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex!=1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_14") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_14") == 3)
                {
                    Social.ReportProgress(achievement_Id[13], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_14", 2);
                }
            }
            
        }
        else
        {

            if (PlayerPreferences.GetAchievementUnlocked("Ach_14") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[13], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);

                SetTextValues();

                PlayerPreferences.SetAchievementUnlocked("Ach_14", Social.localUser.authenticated ? 2 : 3);
            }
                
        }

        // Milestone for "Ach_15": GetUnlockedCarsCounter must be at least 12.
        if (characterPrefs.GetUnlockedCarsCounter() >= 12)      //15
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_15") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_15", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[14].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_15") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_15") == 3)
                {
                    Social.ReportProgress(achievement_Id[14], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_15", 2);
                }
            }
            
        }
        else
        {
            
            if (PlayerPreferences.GetAchievementUnlocked("Ach_15") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[14], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();

                PlayerPreferences.SetAchievementUnlocked("Ach_15", Social.localUser.authenticated ? 2 : 3);
            }
                
        }

        // Milestone for "Ach_16": GetLock("Level 4") must return exactly 1.
        if (characterPrefs.GetLock("Level 4") == 1)            //16
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_16") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_16", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[15].SetActive(true);
                    confetties.SetActive(true);
                    Invoke("CloseConfetties", 3);
                }    
            }
        }

        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_16") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_16") == 3)
                {
                    Social.ReportProgress(achievement_Id[15], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_16", 2);
                }
            }
        }
        else
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_16") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[15], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                Invoke("CloseConfetties", 3);
                SetTextValues();
                PlayerPreferences.SetAchievementUnlocked("Ach_16", Social.localUser.authenticated ? 2 : 3);
            }
                
        }

        // Milestone for "Ach_17": both values must be 1. PlayerPrefs.GetInt returns 0 for a
        // missing "Buy_All" key, so an unset key keeps this achievement locked.
        if (PlayerPrefs.GetInt("Buy_All") == 1 && playerPrefrences.GetRemoveAds() == 1)       //17
        {
            if (PlayerPreferences.GetAchievementUnlocked("Ach_17") == 0)
            {
                PlayerPreferences.SetAchievementUnlocked("Ach_17", 1);

                if (SceneManager.GetActiveScene().buildIndex != 1)
                {
                    achievementsArray[16].SetActive(true);
                    confetties.SetActive(true);
                    // This popup schedules the hide after 1 second, where the other popups use 3
                    // seconds.
                    Invoke("CloseConfetties", 1);
                }    
            }
        }
            
        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            if (Social.localUser.authenticated)
            {
                if (PlayerPreferences.GetAchievementUnlocked("Ach_17") == 1 || PlayerPreferences.GetAchievementUnlocked("Ach_17") == 3)
                {
                    Social.ReportProgress(achievement_Id[16], 100.0f, (bool success) => {
                    });
                    PlayerPreferences.SetAchievementUnlocked("Ach_17", 2);
                }
            }
            
        }
        else
        {
            
            if (PlayerPreferences.GetAchievementUnlocked("Ach_17") == 1)
            {
                if (Social.localUser.authenticated)
                {
                    Social.ReportProgress(achievement_Id[16], 100.0f, (bool success) => {
                    });
                }
                    
                confetties.SetActive(true);
                // The scene-1 celebration of this achievement uses the same 3-second delay as the
                // others.
                Invoke("CloseConfetties", 3);
                SetTextValues();

                PlayerPreferences.SetAchievementUnlocked("Ach_17", Social.localUser.authenticated ? 2 : 3);
            }
                
        }
    }

    //Main values counter update
    public void SetTextValues()
    {

        // Nothing runs here when newTextOnAchievementBttn is unassigned. Otherwise audioSource
        // must already be set, which Start does only in scene 1.
        if (newTextOnAchievementBttn != null)
        {
            audioSource.PlayOneShot(achievmentSound);

            newTextOnAchievementBttn.SetActive(true);
            // PlayerPrefs.GetInt returns 0 for a missing key, so the first unlock stores 1 in each
            // counter. Both counters rise by one on every call, but only the "New" counter is
            // displayed.
            PlayerPrefs.SetInt("Acheivement_Counter_Total", PlayerPrefs.GetInt("Acheivement_Counter_Total") + 1);
            PlayerPrefs.SetInt("Acheivement_Counter_New", PlayerPrefs.GetInt("Acheivement_Counter_New") + 1);

            // Example: if "Acheivement_Counter_New" was 2, the next unlock stores 3 and writes "3"
            // into the Text on the first child of AchievmentCounterText.
            AchievmentCounterText.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("Acheivement_Counter_New").ToString();

            AchievmentCounterText.gameObject.SetActive(true);

            achievementUnlockedParticles.SetActive(true);
        }
    }

    /// <summary>
    /// Update calls this by name through Invoke, so renaming the method would silently stop every
    /// scheduled hide.
    /// </summary>
    public void CloseConfetties()
    {
        confetties.SetActive(false);
    }

}
