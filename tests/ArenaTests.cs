// What the arena scenes do: HUD and panels, mission timer and end, rewards, spawning, level events.
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class ArenaTests : GameTest
{
	/// <summary>
	/// Loads a scene directly instead of going through the menu and loading panel as Arena does, so
	/// a mode or SelectLevel changed mid-test applies to the new arena. Engine.Settle runs before
	/// any assertion reads the scene.
	/// </summary>
	static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Engine.Settle();
	}

	[Fact]
	public void HudPausesSetsResolutionAndRewardsVideos()
	{
		Arena("ArcadeMode");
		Assert.Equal("PaintballArea01", Scene);
		Run("wait 0.05");
		// The enemy counter reads "8/0" once the arena has run for a moment.
		Assert.Equal("8/0", TextOf("enemiesText"));
		Run("call GuiController BtnController Pause");
		Assert.True(Active("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		// Resume and ResolutionLow run back to back, so the gameplay panel is shown again and only
		// the low resolution marker stays active.
		Run("call GuiController BtnController Resume", "call GuiController BtnController ResolutionLow");
		Assert.True(Active("GamePlayPanel") && Active("LowResolution"));
		Assert.False(Active("PausePanel") || Active("HighResolution"));
		Assert.Equal(1, Pref("LowResolution"));
		int ammo = GuiController.gunAmmo;
		Run("call GuiController BtnController WatchVideo");
		// One rewarded video adds 30 rounds to whatever ammo the player already had.
		Assert.Equal(ammo + 30, GuiController.gunAmmo);
		Assert.True(Active("gos_Cong"));
		// Hit points of 40 bring up the rewarded health button within 0.05 seconds.
		Run("set FPSPlayer hitPoints 40", "wait 0.05");
		Assert.True(Active("rewardedhealthbtn"));
		// Worked example: 40 hit points plus a reward of 50 gives 90, and the button then hides.
		Run("call GuiController WatchVideoForHealth 50");
		Assert.Equal(90, FPSPlayer.instance.hitPoints);
		Assert.False(Active("rewardedhealthbtn"));
	}

	[Fact]
	public void FirstArenaOpensSettingsAfterFifteenSeconds()
	{
		Arena("ArcadeMode");
		// Arena stored FirstTime as 1, so it is cleared here and Restart reloads the arena in its
		// first-time state.
		PlayerPrefs.SetInt("FirstTime", 0);
		Run("call GuiController BtnController Pause", "call GuiController BtnController Restart", "wait 14.9");
		// The settings panel opens between 14.9 and 15.0 seconds after Restart.
		Assert.False(Active("SettingPanel"));
		Run("wait 0.1");
		Assert.True(Active("SettingPanel"));
		Assert.Equal(0, Time.timeScale);
		// With timeScale at 0 the mission timer stands still, so five seconds of waiting leave
		// timeCount unchanged.
		float left = GameController.timeCount;
		Run("wait 5");
		Assert.Equal(left, GameController.timeCount);
		Run("call GuiController BtnController CloseSetting");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TimeRunningOutEndsInGameOver()
	{
		Arena("ArcadeMode");
		// The mission ends between 179.8 and 180.1 seconds after Arena returns. Just before the
		// end the timer text is already red.
		Run("wait 179.8");
		Assert.False(Active("GameOverPanel"));
		Assert.Equal(UnityEngine.Color.red, Obj("timeText").GetComponent<UnityEngine.UI.Text>().color);
		Run("wait 0.3");
		Assert.True(Active("GameOverPanel"));
		Assert.False(Active("GamePlayPanel"));
		Assert.Equal(0, GameController.timeCount);
		// DogSelection leaves the finished arena for the Menu scene with the arena selection panel
		// open.
		Run("call GuiController BtnController DogSelection", "wait 0.05");
		Assert.Equal("Menu", Scene);
		Assert.True(Active("BIKESelection"));
	}

	[Fact]
	public void NoHitPointsLeftKnocksOutOfTournament()
	{
		Arena("TournamentMode");
		// In tournament mode, running out of hit points shows Knockout instead of the usual game
		// over panel.
		Run("set FPSPlayer hitPoints 0", "wait 0.05");
		Assert.True(Active("Knockout"));
		Assert.False(Active("GameOverPanel"));
		// Match is raised to 3 so that Restart can be seen resetting the tournament to its first
		// match.
		PlayerPrefs.SetInt("Match", 3);
		Run("call GuiController BtnController Restart");
		Assert.Equal(1, Pref("Match"));
		Assert.False(Active("Knockout"));
	}

	[Fact]
	public void ClearingTheTutorialMarksItWatchedAndPays()
	{
		// Fresh prefs mark the tutorial as unwatched, so Play leads into the tutorial. Clearing it
		// there opens the mission complete panel after 1.1 seconds.
		Run("call MainMenu_Script BtnController Play", "wait 3", "kill", "wait 1.1");
		Assert.True(Active("MissionCompletePanel"));
		Assert.Equal("watched", PlayerPrefs.GetString("tutorial"));
		// The tutorial pays 20 coins plus a tenth of the remaining time, truncated. For example,
		// 95.5 seconds left gives 20 + 9 = 29.
		Assert.Equal(20 + (int)(GameController.timeCount / 10), Pref("TotalCoins"));
		Assert.Equal(1, Pref("TeamUp_UnLocked"));
		// Once the tutorial counts as watched, Play opens mode selection instead.
		Run("call GuiController BtnController Menu", "call MainMenu_Script BtnController Play");
		Assert.True(Active("ModeSelection"));
	}

	[Fact]
	public void MissionBonusDependsOnLevel()
	{
		PlayerSelection_Script.BIKEIndex = 2;
		Arena("SurvivalMode", 2);
		int timeBonus = (int)(GameController.timeCount / 10);
		// Turning the panel on directly is enough to trigger the reward.
		Run("call MissionCompletePanel SetActive true");
		// At level 2 with BIKEIndex 2 the bonus is 30 plus the time bonus. SelectLevel moves on to
		// 3 and unlocks dust_Level4 and survival mode.
		Assert.Equal(30 + timeBonus, Pref("TotalCoins"));
		Assert.Equal(3, Pref("SelectLevel"));
		Assert.Equal(1, Pref("dust_Level4"));
		Assert.Equal(1, Pref("Survival_UnLocked"));
		PlayerPrefs.SetInt("SelectLevel", 6);
		// Toggling the panel off and on runs the reward again. At level 6 it adds another 70.
		Run("call MissionCompletePanel SetActive false", "call MissionCompletePanel SetActive true");
		Assert.Equal(30 + timeBonus + 70, Pref("TotalCoins"));
		PlayerPrefs.SetInt("SelectLevel", 16);
		// At level 16 nothing is added and SelectLevel stays at 16.
		Run("call MissionCompletePanel SetActive false", "call MissionCompletePanel SetActive true");
		Assert.Equal(30 + timeBonus + 70, Pref("TotalCoins"));
		Assert.Equal(16, Pref("SelectLevel"));
	}

	[Fact]
	public void TournamentMatchesProgressToTheFinal()
	{
		Arena("TournamentMode");
		// "kill" clears the arena. After 1.1 seconds a tournament shows MatchComplete rather than
		// the mission panel.
		Run("kill", "wait 1.1");
		Assert.True(Active("MatchComplete"));
		Assert.False(Active("MissionCompletePanel"));
		Run("call GuiController BtnController NextMatch1");
		Assert.Equal(2, Pref("Match"));
		// Each later match spawns more enemies: 10, then 12, and 15 in the final, which is flagged
		// by FinalMatch.
		Assert.Equal(10, Enemies);
		Run("kill", "wait 1.1", "call GuiController BtnController NextMatch2");
		Assert.Equal(12, Enemies);
		Run("kill", "wait 1.1", "call GuiController BtnController NextMatch3");
		Assert.Equal(1, Pref("FinalMatch"));
		Assert.Equal(15, Enemies);
		Run("kill", "wait 1.1");
		Assert.True(Active("FinalMatchComplete"));
		Run("call GuiController BtnController Menu");
		Assert.Equal("Menu", Scene);
		// Returning to the menu resets FinalMatch to 0 and Match to 1.
		Assert.Equal(0, Pref("FinalMatch"));
		Assert.Equal(1, Pref("Match"));
	}

	[Fact]
	public void SpawnerCountsFollowModeAndMatch()
	{
		Arena("ArcadeMode", 2);
		Assert.Equal(10, Enemies);
		// Sorted, the spawner's randomNumbers equal 0 to 19. That makes them a permutation of 20
		// indices with no repeats.
		var points = ((Spawner)Host.Target("Spawner")).randomNumbers.OrderBy(n => n);
		Assert.Equal(Enumerable.Range(0, 20), points);
		WeaponCaches.game_ModeSelected = "TeamUpMode";
		PlayerPrefs.SetInt("GetBot", 2);
		Load("PaintballArea02");
		// In team-up mode with GetBot set to 2, three clones of TeamMember2 join the arena.
		Assert.Equal(3, Engine.Objects.Count(g => g.name == "TeamMember2(Clone)"));
		WeaponCaches.game_ModeSelected = "TrainMode";
		Load("PaintballArea04");
		Run("wait 0.1");
		Assert.Equal(0, Enemies);
		// Training mode spawns no enemies, and an empty arena does not count as a completed
		// mission.
		Assert.False(GuiController.missionComplete);
	}

	[Fact]
	public void SurvivalRespawnsWhenFewerThanHalfAreLeft()
	{
		Arena("SurvivalMode");
		// DestroyImmediate removes five enemies at once, so the survival spawner sees the drop on
		// its next check.
		foreach (var enemy in GameObject.FindGameObjectsWithTag("Flash").Take(5)) Object.DestroyImmediate(enemy);
		Run("wait 2");
		Assert.Equal(4, Enemies);
		// The second wait shows the count holding at 4 once the respawn has happened, instead of
		// growing.
		Run("wait 2");
		Assert.Equal(4, Enemies);
	}

	[Fact]
	public void ShowScoreBanksCoins()
	{
		Arena("ArcadeMode");
		// ShowScore puts a "10 Points" label under CF2-Panel and adds the same 10 to TotalCoins.
		Run("call Spawner ShowScore 10");
		var label = Obj("ScoreText(Clone)");
		Assert.Equal("10 Points", label.GetComponent<UnityEngine.UI.Text>().text);
		Assert.Same(Obj("CF2-Panel").transform, label.transform.parent);
		Assert.Equal(10, Pref("TotalCoins"));
	}

	[Fact]
	public void MissionVoicesRunLevelEvents()
	{
		Arena("ArcadeMode");
		Run("wait 1");
		Assert.True(Active("censor"));
		// One second in, the first level has shown the censor object and set its police character
		// walking with the carbine aimed.
		Assert.Contains("policeLevel01 plays Walk with carbine aimed", Log);
		PlayerPrefs.SetInt("SelectLevel", 6);
		Load("PaintballArea02");
		// On level 6 in PaintballArea02, fire07 is visible at 2.9 seconds and has given way to
		// fire08 by 3.0.
		Run("wait 2.9");
		Assert.True(Active("fire07"));
		Run("wait 0.1");
		Assert.False(Active("fire07"));
		Assert.True(Active("fire08"));
	}

	[Fact]
	public void HealthVideoWithoutAdShowsNotice()
	{
		Arena("ArcadeMode");
		// With ads uninitialised the health video cannot play. The notice shows for two seconds,
		// hit points stay at 40, and the health button remains.
		Advertisement.initialized = false;
		Run("set FPSPlayer hitPoints 40", "call GuiController WatchVideoForHealth 50");
		Assert.True(Active("VideoNotAvaiable"));
		Assert.Equal(40, FPSPlayer.instance.hitPoints);
		Run("wait 2");
		Assert.False(Active("VideoNotAvaiable"));
		Assert.True(Active("rewardedhealthbtn"));
	}
}
