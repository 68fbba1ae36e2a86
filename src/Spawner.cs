/*
 * Spawns enemies and teammates at shuffled spawn points when the scene wakes, and keeps adding
 * enemies on a timer in survival mode. The number spawned depends on the selected mode and on the
 * saved match or level. DecimalRandomGenerate fills the shared randomNumbers array with a shuffled
 * order of point indices. Each spawn loop reads that array in order, so no point is used twice in
 * one pass. ShowScore pops up a score label and adds the score to the saved coin total.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Spawner : MonoBehaviour {

    public GameObject txt_score_Prefab;
    public GameObject enemyPref;
    public GameObject[] teamMemeberPref;
    public GameObject[] enemies;
    public GameObject[] teamMemebers;
    public AudioClip go_Clip;

    AudioSource audio;
    /// <summary>
    /// Holds the last spawn point index picked; because it is static, every Spawner shares it.
    /// </summary>
    public static int randEnemy;
    /// <summary>
    /// Shuffled spawn point indices from the most recent DecimalRandomGenerate call;
    /// TeamModeCondition replaces the enemy order with a teammate order.
    /// </summary>
    public int[] randomNumbers;

    public int minimumEnemies = 8;
    public int minimumTM = 3;

    public int counter;
    public static int pointsCounter;
    void Awake()
    {
        if (WeaponCaches.game_ModeSelected == "TrainMode")
        {
            Debug.Log("TrainMode");
        }
        if (WeaponCaches.game_ModeSelected == "TournamentMode")
        {
            print(PlayerPrefs.GetInt("Match"));
            // Match 1, 2 and 3 spawn up to 8, 10 and 12 enemies, never more than the number of
            // enemy points.
            if (PlayerPrefs.GetInt("Match") == 1)
            {
                DecimalRandomGenerate(enemies.Length);

                for (int i = 0; i < enemies.Length; i++)
                {
                    if (i < 8)
                    {
                        randEnemy = randomNumbers[i];
                        Instantiate(enemyPref, enemies[randEnemy].transform.position, Quaternion.identity);
                    }
                }
                Invoke("TeamModeCondition", 0f);
            }
            if (PlayerPrefs.GetInt("Match") == 2)
            {
                DecimalRandomGenerate(enemies.Length);

                for (int i = 0; i < enemies.Length; i++)
                {
                    if (i < 10)
                    {
                        randEnemy = randomNumbers[i];
                        Instantiate(enemyPref, enemies[randEnemy].transform.position, Quaternion.identity);
                    }
                }
                Invoke("TeamModeCondition", 0f);
            }
            if (PlayerPrefs.GetInt("Match") == 3)
            {
                DecimalRandomGenerate(enemies.Length);

                for (int i = 0; i < enemies.Length; i++)
                {
                    if (i < 12)
                    {
                        randEnemy = randomNumbers[i];
                        Instantiate(enemyPref, enemies[randEnemy].transform.position, Quaternion.identity);
                    }
                }
                Invoke("TeamModeCondition", 0f);
            }
            // FinalMatch is read separately from Match, so when both are set its 15 enemies are
            // added on top of a match spawn.
            if (PlayerPrefs.GetInt("FinalMatch") == 1)
            {
                DecimalRandomGenerate(enemies.Length);

                for (int i = 0; i < enemies.Length; i++)
                {
                    if (i < 15)
                    {
                        randEnemy = randomNumbers[i];
                        Instantiate(enemyPref, enemies[randEnemy].transform.position, Quaternion.identity);
                    }
                }
                Invoke("TeamModeCondition", 0f);
            }
        }
        else if (WeaponCaches.game_ModeSelected != "TrainMode")
        {
            DecimalRandomGenerate(enemies.Length);

            for (int i = 0; i < enemies.Length; i++)
            {
                // Spawns minimumEnemies plus the saved level (for example 8 + 2 = 10 enemies), but
                // never more than there are points.
                if (i < minimumEnemies + PlayerPrefs.GetInt("SelectLevel"))
                {
                    randEnemy = randomNumbers[i];
                    Instantiate(enemyPref, enemies[randEnemy].transform.position, Quaternion.identity);
                }

            }
            ArcadeModeCondition();
            TeamModeCondition();
            InvokeRepeating("SurvivalModeCondition", 2, 2);
            audio = GetComponent<AudioSource>();

            Debug.Log("PlayerPrefs.GetInt(GetBot)" + PlayerPrefs.GetInt("GetBot") + WeaponCaches.game_ModeSelected);
        }
    }
    void ArcadeModeCondition()
    {
    }
    void TeamModeCondition()
    {
        if (WeaponCaches.game_ModeSelected == "TeamUpMode")
        {
            DecimalRandomGenerate(teamMemebers.Length);
            for (int i = 0; i < teamMemebers.Length; i++)
            {
                randEnemy = randomNumbers[i];
                // Every teammate point gets one teammate, and GetBot picks the prefab they all
                // use.
                Instantiate(teamMemeberPref[PlayerPrefs.GetInt("GetBot")], teamMemebers[randEnemy].transform.position, Quaternion.identity);
            }
        }
        
    }
    void SurvivalModeCondition()
    {
        if (WeaponCaches.game_ModeSelected == "SurvivalMode")
        {
            // Uses the integer half of the current target: with minimumEnemies at 8, having fewer
            // than 4 Flash-tagged objects triggers a spawn.
            if (GameObject.FindGameObjectsWithTag("Flash").Length < minimumEnemies / 2)
            {
                minimumEnemies++;
                if (minimumEnemies < randomNumbers.Length)
                {
                    // Runs once and spawns at the slot that matches the new count, so going from 8
                    // to 9 uses randomNumbers[9]. Once the count reaches the array length, no more
                    // enemies are added.
                    for (int i = minimumEnemies; i < minimumEnemies + 1; i++)
                    {
                        randEnemy = randomNumbers[i];
                        Instantiate(enemyPref, enemies[randEnemy].transform.position, Quaternion.identity);
                    }
                }
            }
        }
    }

    void OnEnable()
    {
        Invoke("Go_Go_Go", 1);
    }

    void Go_Go_Go()
    {
    }

    /// <summary>
    /// Builds a random permutation of 0..genPos-1 by drawing numbers and retrying a slot whenever a
    /// draw repeats an earlier one; genPos 0 gives an empty array.
    /// </summary>
    void DecimalRandomGenerate(int genPos)
    {
        int i = 0;
        randomNumbers = new int[genPos];

        for(; i < randomNumbers.Length; ++i)
        {
            bool collision = false;
            int random = UnityEngine.Random.Range(0, genPos);
            randomNumbers[i] = random;

            for (int j = 0 ; j < i; j++)
            {
                if(randomNumbers[j]== randomNumbers[i])
                {
                    collision = true;
                    break;
                }
            }
            if(collision)
            {
                // Steps back so that the loop's ++i retries the same slot.
                i--;
            }
        }
    }

    public void ShowScore(int score)
    {
        Debug.Log("score :" + score);
        GameObject parent = GameObject.Find("CF2-Panel");
		GameObject score1 = Instantiate (txt_score_Prefab);
		score1.transform.SetParent(parent.transform);
        // Banks the score into the saved coin total as well as showing it.
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + score);
        score1.GetComponent<Text>().text = score + " Points";
    }
}
