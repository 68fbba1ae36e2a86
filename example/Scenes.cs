// The scenes of the build list (Menu, PaintballArea01..04, tutorial), made as Unity would load them
// from the editor: each script of src/ on its object, every public Unity-typed field filled with
// the object of that name (a blank one when the scene has none), panels active or not as at start.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TalroDor.VSRATE;

/// <summary>
/// Register has to run before a scene is loaded. Engine.Settle then calls Menu or Arena with
/// building set, so the Awake and OnEnable of scripts added here wait until the whole scene is
/// made, fields included.
/// </summary>
public static class Scenes
{
	/// <summary>Fields that point at an object known under another name.</summary>
	static readonly Dictionary<string, string> sameAs = new Dictionary<string, string>
	{
		["gos_Menu"] = "Menu", ["menuObj"] = "Menu", ["gos_Mode"] = "ModeSelection", ["weaponCache"] = "WeaponCaches",
		["gos_DogSelection"] = "BIKESelection", ["dogSelection"] = "BIKESelection", ["gos_buyFailPanel"] = "buyPopUpFailed",
		["quitpanal"] = "QuitTournament", ["KnockoutPanal"] = "Knockout", ["MatchCompletePanel"] = "MatchComplete",
		["FinalMatchCompletePanel"] = "FinalMatchComplete",
	};

	/// <summary>
	/// Scenes get build indexes in the order they are added: Menu is 0, PaintballArea01 to 04 are 1
	/// to 4, and tutorial is 5. Application.LoadLevel(int) picks scenes by these indexes.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Menu", Menu);
		foreach (var arena in new[] { "PaintballArea01", "PaintballArea02", "PaintballArea03", "PaintballArea04", "tutorial" })
			Engine.AddScene(arena, Arena);
	}

	/// <summary>
	/// Fields are set after AddComponent, but this is still in time: no Awake runs until the build
	/// returns.
	/// </summary>
	static void Menu()
	{
		new GameObject("IAPManager").AddComponent<IAPManager>();
		Admob();
		new GameObject("Menu").AddComponent<MainMenu_Script>();
		new GameObject("SliderController").AddComponent<SliderController>();
		Obj("BIKESelection").AddComponent<PlayerSelection_Script>().BIKEMeshObjs = Objs<GameObject>("BIKEMesh", 5);
		Obj("buyPopUpSuccess").AddComponent<buyPopUP>();
		var shop = Obj("WeaponCaches").AddComponent<WeaponCaches>();
		shop.WeaponText = Objs<Text>("WeaponText", 7);
		// Each price array lines up by index with its text array: seven, seven, three and four
		// entries.
		shop.WeaponPrice = new[] { 0, 500, 1000, 1500, 2000, 2500, 3000 };
		shop.GunText = Objs<Text>("GunText", 7);
		shop.GunPrice = new[] { 300, 800, 1200, 1600, 2000, 2500, 2500 };
		shop.HealthText = Objs<Text>("HealthText", 3);
		shop.HealthPrice = new[] { 100, 200, 300 };
		shop.BotText = Objs<Text>("BotText", 4);
		shop.BotPrice = new[] { 500, 1000, 1500, 2000 };
		// Objs<Image> makes or reuses gos_bot_Selected0 to 3 with an Image on each, and only their
		// GameObjects are kept.
		shop.gos_bot_Selected = Objs<Image>("gos_bot_Selected", 4).Select(i => i.gameObject).ToArray();
		Obj("halmatbtn").AddComponent<Animator>();
		Obj("jacketbtn").AddComponent<Animator>();
		Obj("loading").AddComponent<Loading>();
		Obj("TournamentLoading").AddComponent<Loading>();
		Obj("colorSelection").AddComponent<TutorailLoading>();
		// The Image is added before PanelFadeIn, so it is already on the object when the script's
		// Awake runs after the build.
		Obj("PanelFadeIn").AddComponent<Image>().gameObject.AddComponent<PanelFadeIn>();
		Obj("PanelFadeOut").AddComponent<Image>().gameObject.AddComponent<PanelFadeOut>();
		// The Vector2 converts to the Vector3 (0, 0, 0), so show lists this object with that
		// scale.
		Obj("shopWatchVideo").transform.localScale = new Vector2(0, 0);
		// Finish comes last so that every script of the scene exists when empty fields are filled.
		// The listed names are made if nothing above created them, then hidden.
		Finish("BIKESelection", "buyPopUpSuccess", "buyPopUpFailed", "WeaponCaches", "loading", "TournamentLoading",
			"colorSelection", "levelSelection", "ModeSelection", "gos_Cong", "gos_VideoNotAvaiable", "gos_watchVideo",
			"gos_MissionSelection", "TournamentPanel", "gos_TeamUpPopUp", "gos_SurvivalPopUp", "halmatpanal", "jacketpanal",
			"BIKEMesh0", "BIKEMesh1", "BIKEMesh2", "BIKEMesh3", "BIKEMesh4");
	}

	static void Arena()
	{
		Admob();
		new GameObject("Player").AddComponent<FPSPlayer>();
		new GameObject("SeletedGuns").AddComponent<SelectGun>();
		var spawner = new GameObject("Spawner");
		spawner.AddComponent<AudioSource>();
		var s = spawner.AddComponent<Spawner>();
		// The prefab stays inactive, so Flash-tag searches, such as GameController's enemy count
		// at Start, find only its active copies.
		s.enemyPref = Prefab("Enemy", "Flash");
		s.txt_score_Prefab = Prefab("ScoreText", "Untagged");
		s.txt_score_Prefab.AddComponent<Text>();
		s.teamMemeberPref = Enumerable.Range(0, 4).Select(i => Prefab("TeamMember" + i, "TeamMember")).ToArray();
		s.enemies = Objs<GameObject>("EnemyPoint", 20);
		s.teamMemebers = Objs<GameObject>("TeamPoint", 3);
		new GameObject("GameController").AddComponent<GameController>();
		new GameObject("GuiController").AddComponent<GuiController>().Pole_BTeams = new[] { "Red Team", "Blue Team", "Green Team" };
		Obj("MissionCompletePanel").AddComponent<MissionComplete>();
		var voices = new GameObject("MissionVoices");
		voices.AddComponent<AudioSource>();
		voices.AddComponent<MissionVoices>();
		Obj("policeLevel01").AddComponent<Animation>();
		// Obj is called only so that these objects exist in the arena; its result is dropped.
		Obj("CF2-Panel");
		Obj("info");
		Obj("NextMatch");
		Finish("PausePanel", "GameOverPanel", "Knockout", "MissionCompletePanel", "MatchComplete", "FinalMatchComplete",
			"Tournamentloading", "QuitTournament", "SettingPanel", "loadingPanel", "gos_Cong", "VideoNotAvaiable", "censor",
			"startCam", "bombDefuse", "detonateBackImage", "defuseBackImage");
	}

	static void Admob()
	{
		var admob = new GameObject("Admob");
		admob.AddComponent<GoogleMobileAdsDemoScript>();
		admob.AddComponent<InterstitialAdTest>();
	}

	/// <summary>Fills the empty Unity-typed fields of every script, then hides the given objects.</summary>
	static void Finish(params string[] inactive)
	{
		// The list is taken first because Obj and Part can add objects and components while the
		// loop runs. Only null fields are filled, so values set above are kept.
		foreach (var mb in Engine.Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
			foreach (var f in mb.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(mb) == null))
			{
				// A field named weaponCache, for example, gets the object WeaponCaches; other
				// fields go by their own name.
				string name = sameAs.TryGetValue(f.Name, out var other) ? other : f.Name;
				// GameObject and Component are tested before the general UnityEngine.Object branch
				// because both derive from it. Fields of other types, such as strings, stay null.
				if (f.FieldType == typeof(GameObject)) f.SetValue(mb, Obj(name));
				else if (f.FieldType.IsSubclassOf(typeof(Component))) f.SetValue(mb, Part(Obj(name), f.FieldType));
				else if (f.FieldType.IsSubclassOf(typeof(UnityEngine.Object)))
				{
					// An asset such as an AudioClip gets a new instance, attached to no object and
					// named after the field.
					var asset = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
					asset.name = name;
					f.SetValue(mb, asset);
				}
				else if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType()))
					f.SetValue(mb, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			}
		// Hiding comes after filling, so fields still point at the hidden objects. While building
		// is set, no events run, and Settle does not wake these objects.
		foreach (var name in inactive) Obj(name).SetActive(false);
	}

	/// <summary>
	/// Objects kept by DontDestroyOnLoad are passed over, so a new scene makes its own object of
	/// that name rather than reusing one from an earlier scene.
	/// </summary>
	static GameObject Obj(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && !g.keep) ?? new GameObject(name);

	/// <summary>
	/// An existing component of that type or a subclass is reused; otherwise one is added, and
	/// during building that runs no Awake.
	/// </summary>
	static Component Part(GameObject go, Type type) => go.components.FirstOrDefault(type.IsInstanceOfType) ?? go.AddComponent(type);

	static T[] Objs<T>(string name, int count) where T : class =>
		Enumerable.Range(0, count).Select(i => typeof(T) == typeof(GameObject) ? Obj(name + i) as T : Part(Obj(name + i), typeof(T)) as T).ToArray();

	/// <summary>A prefab stays out of the scene as an inactive object; its copies start active.</summary>
	static GameObject Prefab(string name, string tag)
	{
		var prefab = new GameObject(name) { tag = tag };
		prefab.SetActive(false);
		return prefab;
	}
}
