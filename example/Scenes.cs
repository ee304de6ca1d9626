// The two scenes as Unity would load them: objects, components and Inspector values; art is a blank object.
using UnityEngine;
using UnityEngine.UI;
using P = AdsPlugin.myPlatform;

public static class Scenes
{
	public static void Register()
	{
		Host.RegisterScene("Main_Menu", 0, MainMenu);
		Host.RegisterScene("SmallCity (Touch)", 1, City);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();
	static GameObject Prefab(GameObject g) { Host.Prefab(g); return g; }

	static GameObject Box(GameObject g, float x, float y, float z, bool trigger, string tag = null)
	{
		var b = Add<BoxCollider>(g);
		b.size = new Vector3(x, y, z);
		b.isTrigger = trigger;
		if (tag != null) g.tag = tag;
		return g;
	}

	static Image Bar(string name, GameObject parent, float fill)
	{
		var i = Add<Image>(name, parent);
		i.fillAmount = fill;
		return i;
	}

	static Loading LoadingPrefab()
	{
		var l = Add<Loading>("Loading", null);
		l.bar = Bar("LoadingBar", l.gameObject, 0);
		Prefab(l.gameObject);
		return l;
	}

	static P Ids(P.typeOfPlatform t, string s) => new P
	{
		PlatformType = t, AdmobBannerID = "ca-app-pub-" + s + "/banner",
		AdmobInterstetialID = "ca-app-pub-" + s + "/interstitial", AdmobRewardedVideoID = "ca-app-pub-" + s + "/rewarded"
	};

	static void MainMenu()
	{
		var pop = Add<GenericPopUp>("PopUp", null);
		Add<AudioSource>(pop.gameObject);
		pop.title = Add<Text>("PopUpTitle", pop.gameObject);
		pop.msg = Add<Text>("PopUpMessage", pop.gameObject);
		pop.buttonText = Add<Text>("PopUpButton", pop.gameObject);
		pop.clicked = new AudioClip("click");
		pop.popupSound = new AudioClip("popup");
		Prefab(pop.gameObject);

		var ads = Add<AdsPlugin>("AdsPlugin", null);
		var canvas = Obj("Canvas");
		ads.NeedPopup = ads.hasUnityAds = ads.hasGoogleMobileAds = ads.hasHeyzappAds = ads.hasChartboostAds = true;
		ads.hasLocalNotification = ads.hasAnalytics = ads.hasInappPurchases = ads.hasServices = true;
		ads.CanvasObj = canvas;
		ads.PopUpObj = pop.gameObject;
		ads.Settings = new[] { Ids(P.typeOfPlatform.Google, "google"), Ids(P.typeOfPlatform.IOS, "ios"), Ids(P.typeOfPlatform.Windows, "windows") };
		ads.UnityAds_AndroidID = "1234567";
		ads.UnityAds_iOSID = "1234568";
		ads.UnityAds_zoneID = "rewardedVideo";
		ads.AnalyticsID = "UA-00000000-1";
		ads.HeyzappID = "heyzap-id";
		ads.AppID = "chartboost-app-id";
		ads.AppSignature = "chartboost-signature";
		ads.notificationmanager = new[] {
			new AdsPlugin.NotificationManager { Description = "Come back and save the city!", Seconds = 3600 },
			new AdsPlugin.NotificationManager { Description = "Your daily reward is waiting", Seconds = 86400, isRewarded = true,
				TypeOfReward = AdsPlugin.NotificationManager.rType.Coins, ValueRewards = 100 } };
		ads.Description = "Play the city hero game!";
		ads.ShareTexture = new Texture2D(256, 256);
		ads.ShareType = AdsPlugin.typeOfSharing.Native_Text;

		Add<IntegrationTest>(canvas).Canvas = canvas;
		var menu = Add<MainMenuScript>(canvas);
		menu.mainmenu = Obj("MainMenuPanel", canvas);
		menu.playerSelection = Obj("PlayerSelectionPanel", canvas, false);
		menu.ExitPanel = Obj("ExitPanel", canvas, false);
		menu.CanvasObj = canvas;
		menu.LoadingPrefab = LoadingPrefab().gameObject;
		menu.ButtonAudio = Add<AudioSource>("ButtonSound", canvas);

		var ps = Add<PlayerSelection>(canvas);
		var sel = menu.playerSelection;
		ps.Players = new GameObject[4];
		for (int i = 0; i < 4; i++) ps.Players[i] = Obj("Character" + i, sel, i == 0);
		ps.p_name = new[] { "Captain", "Ninja", "Robot", "Titan" };
		ps.player_name = Add<Text>("CharacterName", sel);
		ps.price_txt = Add<Text>("CharacterPrice", sel);
		ps.nextBtn = Obj("NextButton", sel);
		ps.prvbtn = Obj("PreviousButton", sel);
		ps.buyBtn = Obj("BuyButton", sel);
		ps.SelectBtn = Obj("SelectButton", sel);
		ps.unlockAllbtn = Obj("UnlockAllButton", sel);

		var lb = Add<LeaderBoardManager>(canvas);
		lb.hasServices = true;
		lb.defaultIcon = new Texture2D(64, 64);
		lb.PlayerIcon = Add<Image>("ProfileAvatar", menu.mainmenu);
		lb.PlayerName = Add<Text>("ProfileName", menu.mainmenu);
		Add<InitializerScript>(canvas);
		Add<FPSTarget>(canvas);
	}

	static void City()
	{
		var canvas = Obj("Canvas");
		Add<IntegrationTest>(canvas).Canvas = canvas;
		var bh = Add<ButtonHandler>(canvas);
		var click = bh.ButtonClickAudio = Add<AudioSource>("ClickSound", canvas);
		bh.CanvasObj = canvas;
		bh.LoadingPrefab = LoadingPrefab().gameObject;
		bh.PausePanel = Obj("PausePanel", canvas, false);
		var fail = bh.failPanel = Obj("FailDialogue", canvas, false);
		var win = Obj("WinDialogue", canvas, false);
		var objective = bh.ObjecticePanel = Obj("ObjectivePanel", canvas, false);
		var objText = bh.ObjectivText = Add<Text>("ObjectiveText", objective);
		Add<LazyLoad>(objective).GO = Obj("ObjectiveOkButton", objective);
		var bar = Obj("MissionBar", canvas, false);
		var barText = Add<Text>("MissionText", bar);
		var barFill = Bar("MissionFill", bar, 0);
		var timer = Obj("TimerBar", canvas, false);
		var timerFill = Bar("TimerFill", timer, 0);
		var fly = Obj("FlyButton", canvas);
		var flyDown = Obj("FlyDownButton", canvas, false);
		var laserBtn = Add<Button>("LaserButton", canvas);
		var waterBtn = Add<Button>("WaterFallButton", canvas, false);
		var shotBtn = Add<Button>("ShotButton", canvas, false);
		var gunOn = Add<Button>("ActiveGunButton", canvas);
		var gunOff = Add<Button>("DeActiveGunButton", canvas, false);
		var moves = Obj("MoveControls", canvas);
		var health = Bar("HealthBar", canvas, 1);

		var player = Box(Obj("Player", null, true, 0, 0.9f, 0), 1, 2, 1, false, "Player");
		Add<Rigidbody>(player);
		Add<Animator>(player);
		var hit = Add<AudioSource>(player);
		var cs = Add<CombatScript>(player);
		var pd = Add<PlayerDamage>(player);
		pd.HitAudio = hit;
		pd.failedPanel = fail;
		Add<CharacterController>(player).enabled = false;
		Add<flyControl>(player).enabled = false;
		Add<ThirdPersonCharacter>(player);
		Add<ThirdPersonUserControl>(player);
		Add<DriveVehicle>(player);
		var gun = Add<Gun>(player);
		Add<Health>(player);
		cs.Player = player;
		cs.ButtonClickAudio = click;
		cs.FlyButton = fly;
		cs.FlyDownButton = flyDown;
		cs.PlayerHealth = health;
		cs.lazerbtn = laserBtn;
		cs.playerMoveControl = moves;
		cs.punchposition = Box(Obj("Hand", player, false, 0, 0, 1), 1, 1, 1, true, "Player");
		cs.kickposition = Box(Obj("Foot", player, false, 0, -0.5f, 1), 1, 1, 1, true, "Player");
		foreach (var limb in new[] { cs.punchposition, cs.kickposition }) Add<punchAndkickScript>(limb).HitAudio = hit;
		cs.HitGroundEfect = Obj("GroundHitEffect", player, false);
		cs.waterParticlePosition = Obj("WaterPoint", player, true, 0, 0.5f, 1);
		cs.waterParticle = Prefab(Add<ParticleSystem>("WaterParticle", null).gameObject);
		cs.LazerObj = Obj("Laser", player, false, 0, 0.5f, 1);
		Add<DisableOnEnable>(cs.LazerObj).Sleeptime = 4;
		cs.SpwanPos = Obj("SpawnPosition", player, true, 0, 0, -2);
		Host.SetField(gun, "firePoint", Obj("FirePoint", player, true, 0, 0.6f, 1.6f).transform);
		Host.SetField(gun, "muzzleParticle", Add<ParticleSystem>("MuzzleFlash", player, false));
		Host.SetField(gun, "gunFiresource", Add<AudioSource>("GunSound", player));
		Host.SetField(gun, "deathsound", Add<AudioSource>("DeathSound", player));
		gun.girlDeathSound = Add<AudioSource>("GirlDeathSound", player);
		gun.impactEffect = Prefab(Add<ParticleSystem>("Impact", null).gameObject);
		gun.Effect = Prefab(Add<ParticleSystem>("HitEffect", null).gameObject);
		gun.weapons = new[] { Prefab(Obj("Pistol")), Prefab(Obj("Rifle")), Prefab(Obj("Launcher")) };
		gun.PlayerGunPoint = Obj("GunPoint", player, false, 0, 0.5f, 0.5f).transform;
		gun.ShotButton = shotBtn;
		gun.ActiveGunButton = gunOn;
		gun.DeActiveGunButton = gunOff;

		Box(Obj("Ground"), 200, 1, 200, false, "Street");
		Box(Obj("Human", null, true, 0, 1, 8), 1, 2, 1, false, "Human");
		Box(Obj("HumanWomen", null, true, -10, 1, 8), 1, 2, 1, false, "HumanWomen");

		var bullet = Box(Obj("Bullet"), 0.3f, 0.3f, 0.3f, true, "bullets");
		Add<DisableOnEnable>(bullet);
		Prefab(bullet);
		var enemy = Box(Obj("Enemy"), 1, 2, 1, false, "enemy");
		Add<Rigidbody>(enemy);
		Add<Animator>(enemy);
		Add<AudioSource>(enemy);
		var ai = Add<EnemyAI>(enemy);
		ai.EnemyPunch = Box(Obj("EnemyPunch", enemy, false, 0, 0, 1), 1, 1, 1, true, "enemy");
		Add<EnemyPunchAndKick>(ai.EnemyPunch);
		ai.m_muzzle = Obj("EnemyMuzzle", enemy, true, 0, 0.5f, 0.8f).transform;
		ai.m_shotPrefab = bullet;
		Add<NewHealthScript>(enemy);
		Add<Health>(enemy);
		Prefab(enemy);

		var enemies = Obj("Enemies");
		var pool = Add<ObjectPooler>("ObjectPooler", null);
		pool.bulletprefab = bullet;
		pool.bulletAmount = 3;
		pool.EnemyPrefab = enemy;
		pool.EnemyAmount = 3;
		pool.EnemiesObject = enemies;
		var poller = Add<EnemyPoller>("EnemyPoller", null);
		poller.EnemyPrefab = enemy;
		poller.EnemyAmount = 2;

		var points = new GameObject[25];
		var pointsParent = Obj("SpawnPoints");
		for (int i = 0; i < 25; i++) points[i] = Obj("SpawnPoint" + i, pointsParent, false, 4 * i, 0.9f, -30);
		var effect = Add<ParticleSystem>("LevelStartEffect", null, false).gameObject;
		var marks = Obj("LevelsIndication");
		var levels = new GameObject[9];
		levels[0] = Obj("Level0", null, false);
		for (int n = 1; n <= 8; n++)
		{
			var lv = levels[n] = Obj("Level" + n, null, false);
			var h = Add<LevelHandler>(lv);
			h.Player = player;
			h.PlayerPosition = Obj("Start" + n, lv, true, 0, 0.9f, 0);
			h.ParticleEffect = effect;
			h.EnemyPrefab = enemy;
			h.EnemySpawnPoint = points;
			h._HasEnemies = n != 6;
			h.EnemiesObject = enemies;
			h.LoadingWin = bar;
			h.text = barText;
			h.imageComp = barFill;
			h.speed = 0.7f;
			h._HasTimer = n == 3;
			h.Timerstart = timer;
			h.imageCompTimer = timerFill;
			h.speedTimer = 1f / 60;
			h.WinDialogue = win;
			h.FailDialogue = fail;
			if (n == 6) h.WaterFall = waterBtn;
			if (n == 7) h.Child = Add<Animator>("Child", lv).gameObject;
			Add<LevelWin>(Box(Obj("Win" + n, lv, true, 0, 1, 40 + 10 * n), 4, 4, 4, true));
			var li = Add<LevelIndication>(Box(Obj(n.ToString(), marks, true, 10 + 10 * n, 1, 0), 2, 2, 2, true));
			li.levelnumber = n;
			li.LoadingWin = bar;
			li.text = barText;
			li.imageComp = barFill;
			li.speed = 0.7f;
		}
		var ld = Add<LevelData>("LevelData", null);
		ld.ObjectivePanel = objective;
		ld.ObjectiveText = objText;
		ld.Levels = levels;
		ld.buttonclicksound = click;
		ld.LevelsIndication = marks;
	}
}
