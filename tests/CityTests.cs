/*
 * Drives the "SmallCity (Touch)" scene through text commands and checks its rules: the entry
 * panels, mission markers that fill a bar and start levels, enemy spawning and health, timed
 * failure, win zones, combat, flying, guns, powers, pause, scene buttons and object pools. Every
 * test first enters the city through Enter or Level, since the other commands depend on that
 * start. Each then advances frames and reads back UI visibility, animator states, PlayerPrefs and
 * logged output. Frame counts are the timings under test, and the names treat about 30 frames as
 * one second, matching the 30 target frame rate checked last.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The city "SmallCity (Touch)", then the rules its play rests on.
public class CityTests : Harness
{
	/// <summary>
	/// Clicks Play on the Canvas and lets a few frames run. ShotButtonOnlyForGunsAboveOne sets
	/// PlayerPrefs before calling this, so the gun choice is already stored when play starts.
	/// </summary>
	static void Enter() => Run("frames 3", "send Canvas PlayButtonClicked", "frames 5");
	/// <summary>
	/// Skips walking to a marker: it waits 60 frames for the opening panels, dismisses the
	/// objective, then starts level n directly, with one more frame so the level's spawning has run
	/// before any assertion.
	/// </summary>
	static void Level(int n)
	{
		Enter();
		Run("frames 60", "send LevelData ObjectivePanelOkClicked", "send LevelData PlayLevel " + n, "frames 1");
	}
	/// <summary>
	/// Counts only children whose own activeSelf is true, so pooled objects parked inactive under
	/// the parent are left out, while childCount still includes them.
	/// </summary>
	static int Active(string parent)
	{
		var t = Find(parent).transform;
		return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).gameObject.activeSelf);
	}
	/// <summary>
	/// Regex.Escape makes the log line match literally, so '.', '(' or ':' are not read as
	/// patterns. Because this is a substring count, "DeathSound plays" also matches "GirlDeathSound
	/// plays".
	/// </summary>
	static int Count(string text, string line) => Regex.Matches(text, Regex.Escape(line)).Count;
	static string Text(string name) => Get<Text>(name).text;
	static string State(string name) => Get<Animator>(name).state;
	// Health 100, 50 a hit: the first enemy dies, and is gone 3 s later.
	static void KillFirstEnemy() => Run("send Enemy(Clone) ApplyDamage x enemy", "send Enemy(Clone) ApplyDamage x enemy", "frames 91");

	[Fact]
	public void CityOpensWithBonusThenObjective()
	{
		Enter();
		Assert.Contains("AdMob banner hidden", Output());
		// None of Level0 to Level8 may be visible until a marker or PlayLevel starts one.
		Assert.DoesNotContain(Enumerable.Range(0, 9), n => Shown("Level" + n));
		Assert.StartsWith("Your Super Power are Deactivate", Text("ObjectiveText"));
		Run("send LevelData ObjectivePanelOkClicked");
		Assert.False(Shown("ObjectivePanel"));
		// After OK, the second objective text appears 60 frames later. The main-world button then
		// hides the panel, and it returns after another 60 frames.
		Frames(60);
		Assert.Equal("Go, Follow The Map And Find A Mission For You", Text("ObjectiveText"));
		Run("send Canvas MainWorldButtonClicked", "frames 5");
		Assert.False(Shown("ObjectivePanel"));
		Frames(60);
		Assert.True(Shown("ObjectivePanel"));
	}

	[Fact]
	public void StandingOnMarkerStartsItsLevel()
	{
		Enter();
		// The bar fills at about 1/45 per frame: 20 frames give 0.44, shown as "44%", and 20 + 25
		// = 45 frames fill it and start Level2. RestartValue keeps the started level number.
		Run("move Player 30 0.9 0", "frames 20");
		Assert.Equal(0.44f, Get<Image>("MissionFill").fillAmount, 2);
		Assert.Equal("44%", Text("MissionText"));
		Frames(25);
		Assert.True(Shown("Level2") && !Shown("MissionBar") && !Shown("LevelsIndication"));
		Assert.Equal(2, PlayerPrefs.GetInt("RestartValue"));
	}

	[Fact]
	public void SteppingOffMarkerResetsBar()
	{
		Enter();
		Run("move Player 20 0.9 0", "frames 30");
		var (fill, first) = (Get<Image>("MissionFill"), Text("MissionText"));
		// Moving to z 5 leaves the marker, which hides the bar and zeroes its fill. Another 30
		// frames then show the same text as the first 30, so the fill restarted instead of
		// resuming, and 30 is below the 45 needed to start Level1.
		Run("move Player 20 0.9 5", "frames 1");
		Assert.False(Shown("MissionBar"));
		Assert.Equal(0, fill.fillAmount);
		Run("move Player 20 0.9 0", "frames 30");
		Assert.Equal(first, Text("MissionText"));
		Assert.False(Shown("Level1"));
	}

	[Fact]
	public void LevelStartSpawnsItsEnemiesAndObjective()
	{
		Level(7);
		var enemies = Find("Enemies").transform;
		Assert.Equal(3, Active("Enemies"));
		// Level 7's three enemies are spawned 4 units apart on x, and enemiesCount starts at the
		// number spawned.
		Assert.Equal(new[] { 68f, 72, 76 }, Enumerable.Range(0, 3).Select(i => enemies.GetChild(i).position.x));
		Assert.Equal(3, Get<LevelHandler>("Level7").enemiesCount);
		Assert.Equal("Terrified", State("Child"));
		Assert.False(Shown("TimerBar") || Shown("WaterFallButton") || Shown("ObjectivePanel"));
		Frames(60);
		Assert.StartsWith(" Save Child", Text("ObjectiveText"));
	}

	[Fact]
	public void TimedLevelFailsWhenItsBarFills()
	{
		Level(3);
		// After 1769 frames the timer bar is up but no fail yet, and 60 frames later the level
		// fails. The bare Output() call clears earlier text, so the ad check sees only what
		// followed.
		Frames(1769);
		Assert.True(Shown("TimerBar") && !Shown("FailDialogue"));
		Output();
		Frames(60);
		Assert.True(Shown("FailDialogue"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("AdMob interstitial shown", Output());
	}

	[Fact]
	public void WinZoneFillsBarThenWins()
	{
		Level(1);
		// Each call hits the first Enemy(Clone) found, and its 91 frames leave that enemy gone, so
		// two calls clear both enemies of level 1.
		KillFirstEnemy();
		KillFirstEnemy();
		// The win zone at z 50 uses the same 45-frame fill as the markers. Stepping to z 60 resets
		// it, and a fresh 45 frames back in the zone wins, logging "Game Win" just before the ad.
		Run("move Player 0 0.9 50", "frames 20");
		var fill = Get<Image>("MissionFill");
		Assert.Equal(0.44f, fill.fillAmount, 2);
		Run("move Player 0 0.9 60", "frames 1");
		Assert.False(Shown("MissionBar"));
		Assert.Equal(0, fill.fillAmount);
		Output();
		Run("move Player 0 0.9 50", "frames 45");
		Assert.True(Shown("WinDialogue"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("Game Win\nAdMob interstitial shown", Output());
	}

	[Fact]
	public void WinWaitsForLastEnemy()
	{
		Level(1);
		// The player waits in the zone while enemies remain. No bar or win shows until the last
		// one dies, and the 91 frames of the second kill cover the 45-frame fill.
		Run("move Player 0 0.9 50");
		KillFirstEnemy();
		Assert.Contains("Enemies Left: 1", Output());
		Assert.False(Shown("MissionBar") || Shown("WinDialogue"));
		KillFirstEnemy();
		Assert.True(Shown("WinDialogue"));
	}

	[Fact]
	public void Level6HasNoEnemiesAndWinsFiveSecondsLater()
	{
		Level(6);
		Assert.True(Shown("WaterFallButton"));
		Assert.Equal(0, Active("Enemies"));
		// Leaving the zone for 200 frames gives no win. Back in the zone, nothing shows after 145
		// frames, but the win does after 205, so the wait restarts on re-entry and no mission bar
		// is seen at these checks.
		Run("move Player 0 0.9 100", "frames 30", "move Player 0 0.9 80", "frames 200");
		Assert.False(Shown("MissionBar") || Shown("WinDialogue"));
		Run("move Player 0 0.9 100", "frames 145");
		Assert.False(Shown("MissionBar") || Shown("WinDialogue"));
		Frames(60);
		Assert.True(Shown("WinDialogue"));
	}

	// Each enemy keeps its own health: three hits kill each one, and then the win zone wins.
	[Fact]
	public void PunchAndKickKillBothEnemiesThenWinZoneWins()
	{
		Level(1);
		var enemies = Find("Enemies").transform;
		for (int i = 0; i < 2; i++)
		{
			var health = enemies.GetChild(i).GetComponent<NewHealthScript>();
			// Enemy i is reached at x = 4i, z -31.5. Punch and kick each take one point from 3,
			// and the third hit kills. The 15-frame waits let Hand and Foot hide again, and 76
			// frames let the dead enemy deactivate.
			Run($"move Player {4 * i} 0.9 -31.5", "send Player Punch", "frames 1");
			Assert.True(Shown("Hand"));
			Assert.Contains("Sound: Enemy(Clone) plays", Output());
			Assert.Equal("TakingPunch", health.GetComponent<Animator>().state);
			Assert.Equal(2, health.currentHealth);
			Frames(15);
			Assert.False(Shown("Hand"));
			Run("send Player Kick", "frames 1");
			Assert.True(Shown("Foot"));
			Assert.Equal(1, health.currentHealth);
			Run("frames 15", "send Player Punch", "frames 76");
			Assert.False(health.gameObject.activeSelf);
		}
		Assert.Equal(0, Get<LevelHandler>("Level1").enemiesCount);
		Run("move Player 0 0.9 50", "frames 45");
		Assert.True(Shown("WinDialogue"));
	}

	[Fact]
	public void EnemyDiesTwoSecondsAfterItsLastHit()
	{
		Level(1);
		var enemy = Find("Enemy(Clone)");
		// This path has 3 health and one point per hit. It reaches "Dying" within 58 frames of the
		// last hit and deactivates by frame 61, leaving one active enemy and the count logged.
		Run("send Enemy(Clone) TakeDamage 1", "send Enemy(Clone) TakeDamage 1");
		Assert.NotEqual("Dying", State("Enemy(Clone)"));
		Run("send Enemy(Clone) TakeDamage 1", "frames 58");
		Assert.Equal("Dying", enemy.GetComponent<Animator>().state);
		Assert.True(enemy.activeSelf);
		Frames(3);
		Assert.False(enemy.activeSelf);
		Assert.Equal(1, Active("Enemies"));
		Assert.Contains("Enemies Left: 1", Output());
	}

	[Fact]
	public void EnemyFacesPlayerAndItsPunchReachesHim()
	{
		Level(1);
		Run("move Player 10 0.9 -20", "frames 1");
		var enemy = Find("Enemy(Clone)").transform;
		// A dot product of 1, to three places, between forward and the unit direction to the
		// player means the enemy turned fully toward him within one frame.
		Assert.Equal(1, Vector3.Dot(enemy.forward, (Find("Player").transform.position - enemy.position).normalized), 3);
		// At z -28.4 the enemy's punch object reaches the player: the next frame logs the hit and
		// a push of 10 units along negative z.
		Run("move Player 0 0.9 -28.4", "frames 1", "send Enemy(Clone) EnemyPunchActive");
		Assert.True(Shown("EnemyPunch"));
		Output();
		Frames(1);
		var text = Output();
		Assert.Contains("Hiting Player in enemy punch script", text);
		Assert.Contains("Player pushed by (0.0, 0.0, -10.0)", text);
	}

	[Fact]
	public void EnemyShootsOnlyWithinFiveUnitsAtItsInterval()
	{
		Level(1);
		// In range, one pooled bullet is active at once and the enemy switches to "Punch". The
		// second shot comes between 26 and 35 frames later. Out of range, 70 frames leave no
		// bullet active.
		Run("frames 35", "move Player 0 0.9 -26.5", "frames 1");
		Assert.Equal(1, Active("ObjectPooler"));
		Assert.Equal("Punch", State("Enemy(Clone)"));
		Frames(25);
		Assert.Equal(1, Active("ObjectPooler"));
		Frames(10);
		Assert.Equal(2, Active("ObjectPooler"));
		Run("move Player 0 0.9 -20", "frames 70");
		Assert.Equal(0, Active("ObjectPooler"));
	}

	[Theory]
	[InlineData("Human", 50)]
	[InlineData("HumanWomen", 50)]
	[InlineData("enemy", 50)]
	[InlineData("Player", 100)]
	public void HealthTakesDamageByTag(string tag, int left)
	{
		Enter();
		// Each tag in the list takes 50 of the player's 100 health, while damage tagged "Player"
		// takes none.
		Run("send Player ApplyDamage x " + tag);
		Assert.Equal(left, Get<Health>("Player").CurrentHealth);
	}

	[Fact]
	public void EnemyAtZeroHealthDiesAndGoesAfterThreeSeconds()
	{
		Level(1);
		var enemy = Find("Enemy(Clone)");
		// Two hits of 50 take 100 to 0: "Dying" right away and the level count drops from 2 to 1.
		// Assert.True(enemy) uses the object's bool conversion, which turns false once the enemy
		// is destroyed at frame 89 to 91.
		Run("send Enemy(Clone) ApplyDamage x enemy", "send Enemy(Clone) ApplyDamage x enemy");
		Assert.Equal("Dying", enemy.GetComponent<Animator>().state);
		Assert.Equal(1, Get<LevelHandler>("Level1").enemiesCount);
		Frames(88);
		Assert.True(enemy);
		Frames(3);
		Assert.False(enemy);
		Assert.Equal(1, Active("Enemies"));
		// A damage that passes zero kills too, and only once.
		Get<Health>("Enemy(Clone)").damageMultiplier = 3;
		Run("send Enemy(Clone) ApplyDamage x enemy", "send Enemy(Clone) ApplyDamage x enemy");
		Assert.Equal("Dying", State("Enemy(Clone)"));
		Assert.Equal(0, Get<LevelHandler>("Level1").enemiesCount);
	}

	[Fact]
	public void PlayerIsHitThenDiesAndBombs()
	{
		Enter();
		Output();
		// A bullet fired from the pool at the entry position hits the player on the next frame.
		// After PlayerDead the fail dialogue waits until between frame 119 and 121.
		Run("send ObjectPooler GetBullet", "frames 1");
		var text = Output();
		Assert.Contains("Sound: Player plays", text);
		Assert.Contains("Player pushed by (0.0, 0.0, -10.0)", text);
		Assert.Equal("TakingPunch", State("Player"));
		Run("send Player PlayerDead", "frames 118");
		Assert.Equal("Dying", State("Player"));
		Assert.False(Shown("FailDialogue"));
		Frames(3);
		Assert.True(Shown("FailDialogue"));
		Run("send Player OnBombButtonClick");
		Assert.Equal("Bomb Animation", State("Player"));
	}

	[Fact]
	public void FlyingSteersLandsAndComesDown()
	{
		Enter();
		// Flying swaps the walking controller for flyControl, hides both fly buttons and drifts
		// forward to z 5 in 30 frames. The fly-down button appears later, and a drop to y 0.9
		// counts as landing.
		Run("send Player FlyingUp", "frames 30");
		Assert.True(Get<flyControl>("Player").enabled && Get<CharacterController>("Player").enabled);
		Assert.False(Get<ThirdPersonUserControl>("Player").enabled || Shown("FlyButton") || Shown("FlyDownButton"));
		Assert.Equal(5, Find("Player").transform.position.z, 1);
		Run("axis HorizontalJoystick 1", "frames 30");
		Assert.True(Find("Player").transform.position.x > 0.5f);
		Frames(31);
		Assert.True(Shown("FlyDownButton"));
		Run("move Player 0 5 0", "frames 1", "move Player 0 0.9 0", "frames 1");
		Assert.True(Shown("GroundHitEffect"));
		// FlyingDown freezes position for the next 10 frames and restores walking at once, and the
		// fly button returns within 80 frames. The private "bools" field is read through
		// reflection because "Falling" has no public getter here.
		Run("send Player FlyingDown", "frames 1");
		var at = Find("Player").transform.position;
		Frames(10);
		Assert.Equal(at, Find("Player").transform.position);
		Assert.True(Get<ThirdPersonUserControl>("Player").enabled && !Shown("FlyDownButton"));
		Frames(80);
		Assert.True(Shown("FlyButton"));
		Run("send Player FlyingUp");
		var bools = (Dictionary<string, bool>)typeof(Animator).GetField("bools", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<Animator>("Player"));
		Assert.False(bools["Falling"]);
	}

	// Flying low into the ground's edge: the controller's hit, not a collision, lands the player there.
	[Fact]
	public void FlyingIntoGroundLandsThere()
	{
		Enter();
		// Starting at z -101.5, the player is landed and no longer flying within 15 frames, still
		// past z -100.4.
		Run("move Player 0 0.9 -101.5", "frames 1", "send Player FlyingUp", "frames 15");
		Assert.True(Shown("GroundHitEffect"));
		Assert.False(Get<flyControl>("Player").IsFlying);
		Assert.True(Find("Player").transform.position.z < -100.4f);
	}

	[Fact]
	public void LandingOnlyOnGrassOrStreetEndsFlying()
	{
		Enter();
		// Dropping to y 2.5 at z 8 does not land there, but dropping to y 0.9 at z 20 does.
		Run("send Player FlyingUp", "move Player 0 5 0", "frames 1", "move Player 0 2.5 8", "frames 1");
		Assert.False(Shown("GroundHitEffect"));
		Run("move Player 0 5 20", "frames 1", "move Player 0 0.9 20", "frames 1");
		Assert.True(Shown("GroundHitEffect"));
	}

	[Fact]
	public void GunArmsFiresAndDisarms()
	{
		Enter();
		// With GunNumbers unset the pistol is used. One shot logs flash, gun sound and death sound
		// in that order, spawns impact and hit effects, and DeActiveGun destroys the weapon, so
		// the field converts to false.
		Run("frames 15", "send Player ActiveGun");
		Assert.True(Shown("Pistol(Clone)") && Shown("DeActiveGunButton"));
		Assert.False(Shown("ShotButton") || Shown("ActiveGunButton"));
		Output();
		Run("send Player buttonClick");
		var text = Output();
		Assert.Contains("Effect: MuzzleFlash plays\nSound: GunSound plays\nSound: DeathSound plays", text);
		Assert.True(Shown("Impact(Clone)") && Shown("HitEffect(Clone)"));
		Assert.Equal("assault_combat_shoot", State("Player"));
		Run("send Player DeActiveGun", "frames 1");
		Assert.False(Get<Gun>("Player").Instantiatedweapon);
		Assert.True(Shown("ActiveGunButton") && !Shown("GunPoint") && !Shown("DeActiveGunButton"));
	}

	[Theory]
	[InlineData(1, "Rifle", false)]
	[InlineData(2, "Launcher", true)]
	public void ShotButtonOnlyForGunsAboveOne(int gun, string weapon, bool shot)
	{
		// GunNumbers is read on start, so it is set before Enter: 1 gives a rifle with no shot
		// button, 2 a launcher with one.
		PlayerPrefs.SetInt("GunNumbers", gun);
		Enter();
		Run("send Player ActiveGun");
		Assert.True(Shown(weapon + "(Clone)"));
		Assert.Equal(shot, Shown("ShotButton"));
	}

	[Fact]
	public void GunFiresAtMostOncePerFireRate()
	{
		Enter();
		// Two clicks in one frame and a third 14 frames later make one shot, while a click 16
		// frames after the first fires, so the fire rate falls between 15 and 16 frames.
		Run("frames 15", "send Player buttonClick", "send Player buttonClick", "frames 14", "send Player buttonClick");
		Assert.Equal(1, Count(Output(), "GunSound plays"));
		Run("frames 2", "send Player buttonClick");
		Assert.Equal(1, Count(Output(), "GunSound plays"));
	}

	[Theory]
	[InlineData(0, 0, "Sound: DeathSound plays")]
	[InlineData(-10, 0, "Sound: GirlDeathSound plays")]
	[InlineData(20, -3, null)]
	public void GunHitSoundsByTag(int x, int z, string sound)
	{
		Enter();
		// From (20, -3) the shot hits nothing tagged: a hit effect but no impact and no death
		// sound.
		Run($"move Player {x} 0.9 {z}", "frames 15");
		Output();
		Run("send Player buttonClick");
		var text = Output();
		Assert.True(Shown("HitEffect(Clone)"));
		Assert.Equal(sound != null, Shown("Impact(Clone)"));
		Assert.Equal(sound == null ? 0 : 1, Count(text, "DeathSound plays"));
		if (sound != null) Assert.Contains(sound, text);
	}

	[Fact]
	public void LaserAndWaterPowers()
	{
		Enter();
		// The laser stays on for at least 118 frames and is off by 121, with movement and its
		// button disabled meanwhile.
		Run("send Player LazerEffect", "frames 118");
		Assert.True(Shown("Laser") && !Shown("MoveControls"));
		Assert.False(Get<Button>("LaserButton").enabled);
		Frames(3);
		Assert.True(Shown("MoveControls") && Get<Button>("LaserButton").enabled && !Shown("Laser"));
		Run("send Player LazerEffect");
		Assert.True(Shown("Laser"));
		Run("send Player ThrowWater");
		Assert.Equal("Standing Block Idle", State("Player"));
		Assert.Equal("WaterPoint", Find("WaterParticle(Clone)").transform.parent.name);
	}

	[Fact]
	public void PauseStopsTimeUntilResume()
	{
		Enter();
		Output();
		Run("send Canvas PauseButtonClicked");
		Assert.True(Shown("PausePanel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("AdMob interstitial shown", Output());
		Run("send Canvas ResumeButtonClicked");
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData("RestartButtonClicked", "SmallCity (Touch)", true)]
	[InlineData("MainWorldButtonClicked", "SmallCity (Touch)", false)]
	[InlineData("HomeButtonClicked", "Main_Menu", true)]
	public void GameButtonsLoadTheirScene(string button, string scene, bool ad)
	{
		Level(1);
		Output();
		// Restart and Home show an interstitial, while the main-world button does not. Restart and
		// main world reload the city, and Level1 is inactive after any reload.
		Run("send Canvas " + button, "frames 5");
		Assert.Equal(ad, Output().Contains("AdMob interstitial shown"));
		Assert.Equal(scene, Host.SceneName);
		Assert.False(Shown("Level1"));
	}

	[Theory]
	[InlineData("ObjectPooler GetBullet", "ObjectPooler", 3)]
	[InlineData("ObjectPooler GetEnemy", "Enemies", 3)]
	[InlineData("EnemyPoller GetEnemy", "EnemyPoller", 2)]
	public void PoolsHandOutInactiveThenGrow(string get, string parent, int size)
	{
		Enter();
		for (int i = 1; i <= size + 1; i++)
		{
			Run("send " + get);
			// Requests up to size reuse the pre-built children, so childCount stays at size. The
			// next one adds a child: with size 3, request 4 gives (4, 4).
			Assert.Equal((i, System.Math.Max(i, size)), (Active(parent), Find(parent).transform.childCount));
		}
	}

	[Fact]
	public void HelpersShowAndHideOnTime()
	{
		// One frame after the rate is set to 60, the scene has forced it back to 30 with vSync
		// off.
		Application.targetFrameRate = 60;
		Frames(1);
		Assert.Equal((30, 0), (Application.targetFrameRate, QualitySettings.vSyncCount));
		Enter();
		Assert.False(Shown("ObjectiveOkButton"));
		Frames(10);
		Assert.True(Shown("ObjectiveOkButton"));
		Run("send LevelData ObjectivePanelOkClicked", "frames 50");
		Assert.True(Shown("ObjectivePanel") && !Shown("ObjectiveOkButton"));
		Frames(10);
		Assert.True(Shown("ObjectiveOkButton"));
		// A bullet lives between 59 and 61 frames. A second GetBullet may hand this same pooled
		// bullet out again, and 61 frames later it is inactive again.
		Run("send ObjectPooler GetBullet", "frames 59");
		var bullet = Find("Bullet(Clone)");
		Assert.True(bullet.activeSelf);
		Frames(2);
		Assert.False(bullet.activeSelf);
		Run("send ObjectPooler GetBullet", "frames 61");
		Assert.False(bullet.activeSelf);
	}
}
