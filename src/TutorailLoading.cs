/*
 * Sends the player to the tutorial scene unless it is marked as watched, then restores normal time
 * scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorailLoading : MonoBehaviour {

	IEnumerator Start () {
        
        yield return new WaitForSeconds(0f);
        if (PlayerPrefs.GetString("tutorial")!= "watched")
        {
            SceneManager.LoadScene("tutorial");
        }
        Time.timeScale = 1;
    }
}
