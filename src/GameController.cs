/*
 * Runs an arena's mission: at start it counts the Flash-tagged enemies the Spawner placed and sets
 * the mission time, which then counts down. It ends the mission for GuiController: game over when
 * the time runs out or the player has no hit points left, mission complete when no Flash-tagged
 * enemy is left. Completing the tutorial scene marks it watched, which Loading and the main menu
 * read before they open the arenas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {
	public static float timeCount;
	public static int TotalEnemies;

	void Start () {
		timeCount = 180;
		TotalEnemies = GameObject.FindGameObjectsWithTag("Flash").Length;
	}

	void Update () {
		if(GuiController.gameOver || GuiController.missionComplete)
			return;
		timeCount -= Time.deltaTime;
		if(timeCount <= 0 || FPSPlayer.instance.hitPoints <= 0)
		{
			if(timeCount < 0)
				timeCount = 0;
			GuiController.gameOver = true;
		}
		// A mission that started without enemies, such as training, ends only on time.
		else if(TotalEnemies > 0 && GameObject.FindGameObjectsWithTag("Flash").Length == 0)
		{
			GuiController.missionComplete = true;
			if(SceneManager.GetActiveScene().name == "tutorial")
				PlayerPrefs.SetString("tutorial", "watched");
		}
	}
}
