/*
 * Starts a delayed, level-specific event when the scene starts, chosen by the stored SelectLevel.
 */
using UnityEngine;

public class MissionVoices : MonoBehaviour {

	public AudioClip l1_Audio;
	public GameObject censor,fire07,fire08,policeLevel01;
	// Use this for initialization
	void Start () {
		// Level 0 plays the voice clip, shows the censor object and starts policeLevel01's walk
		// animation after one second; levels 6 and 7 switch off their fire object after three; all
		// others do nothing.
		if (PlayerPrefs.GetInt("SelectLevel")==0) {
			Invoke("LevelOne",1.0f);
		}else
		if (PlayerPrefs.GetInt("SelectLevel")==1 || PlayerPrefs.GetInt("SelectLevel")==2 || PlayerPrefs.GetInt("SelectLevel")==3 
			|| PlayerPrefs.GetInt("SelectLevel")==4 || PlayerPrefs.GetInt("SelectLevel")==5) {

			}else
			if (PlayerPrefs.GetInt("SelectLevel")==6) {
				Invoke("LevelSeven",3.0f);
			}else
				if (PlayerPrefs.GetInt("SelectLevel")==7) {
				Invoke("LevelEight",3.0f);
			}
	
	}
	void LevelOne()
	{
		GetComponent<AudioSource>().PlayOneShot(l1_Audio);
		censor.SetActive(true);
		policeLevel01.GetComponent<Animation>().Play("Walk with carbine aimed");
	}
	void LevelSeven()
	{
		fire07.SetActive(false);
	}

	void LevelEight()
	{
		fire08.SetActive(false);
	}
}
