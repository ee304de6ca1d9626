/*
 * Sets up each level when the scene starts and decides how it ends. Start hides every spawn point.
 * For an enemy level it then takes enemies from ObjectPooler, moves them onto the spawn points
 * that belong to LevelData.levelnumberInlevelScript, shows those points, counts the active
 * children of EnemiesObject into enemiesCount and shows the objective panel two seconds later.
 * enemiesCount is shared state: NewHealthScript.Die lowers it, and LevelWin waits for it to reach
 * zero before calling WinCall on each physics step the player stays in the win zone. Update runs
 * the optional countdown image and calls FailCall when it fills, while WinCall fills the win bar
 * and, once it is full, freezes time and shows the win dialogue.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelHandler : MonoBehaviour
{
	
	public GameObject Player;
	public GameObject PlayerPosition;
	public GameObject ParticleEffect;
	public GameObject EnemyPrefab;

	public GameObject[] EnemySpawnPoint;

	/// <summary>
	/// Cached result of the lazy lookup below. A destroyed scene object compares equal to null
	/// under Unity's overloaded operator, so after a scene reload the getter searches again instead
	/// of returning the dead instance.
	/// </summary>
	protected static LevelHandler _instanceLevelHandler = null;
	public static LevelHandler InstanceLevelHandler
	{
		get
		{
			if (_instanceLevelHandler == null)
			{
				// FindObjectOfType gives null when the scene has no active LevelHandler, and in
				// that case every later access searches again.
				_instanceLevelHandler = (LevelHandler)FindObjectOfType(typeof(LevelHandler)); 
			}
			return _instanceLevelHandler;
		}
	}

	/// <summary>
	/// When set, Start spawns the current level's enemies. When clear, level 6 is the only level
	/// that gets any setup here.
	/// </summary>
	[Space]
	public bool _HasEnemies;
	/// <summary>
	/// Parent whose active children are counted as live enemies. It has to be the same object
	/// ObjectPooler parents its enemies under, or the count will not match what was spawned.
	/// </summary>
	public GameObject EnemiesObject;
	/// <summary>
	/// Enemies still alive. The counting loops in Start raise it, NewHealthScript.Die lowers it,
	/// and LevelWin allows the win only at zero. Start adds to the Inspector value instead of
	/// resetting it.
	/// </summary>
	public int enemiesCount;
	[Space]
	public GameObject  LoadingWin;
	/// <summary>
	/// Percentage label and fill image of the win bar driven by WinCall. LevelWin empties the fill
	/// when the player walks out of the win zone.
	/// </summary>
	public Text text;
	public Image imageComp;
	/// <summary>
	/// Each WinCall call adds Time.deltaTime × speed to the fill. With 200, any step of 0.005 s or
	/// more already reaches the image's clamp of 1, so the first call completes the bar.
	/// </summary>
	public float speed = 200f;

	/// <summary>
	/// When set, Update fills imageCompTimer over about 1 / speedTimer seconds and fails the level
	/// once it is full. WinCall clears this flag, so the countdown stops as soon as the win bar
	/// starts.
	/// </summary>
	[Space]
	public bool _HasTimer;
	public GameObject Timerstart;
	public Image imageCompTimer;
	/// <summary>
	/// Fill added per second of the countdown. For example, 1/60 ≈ 0.0167 gives a limit of 60
	/// seconds.
	/// </summary>
	public float speedTimer;

	[Space]
	public GameObject WinDialogue;
	[Space]
	public GameObject FailDialogue;

	public Button WaterFall;

	/// <summary>
	/// Last whole percent of the win bar. WinCall writes it, and LevelWin sets it back to 0 when
	/// the player leaves the win zone.
	/// </summary>
	public int a;
	public GameObject Child;
	void Start () 
	{
		 
		 // timeScale is global and survives scene loads, and WinCall and FailCall leave it at 0.
		 // It is restored here before anything uses scaled time, including the Invoke calls below.
		 Time.timeScale = 1;
		 // Every spawn point starts hidden, and only the points used by the current level are
		 // shown again below. Level 8 uses indices 20 to 24, so the array needs at least 25
		 // entries.
		 for (int i = 0; i < EnemySpawnPoint.Length; i++) 
		 {
   				 EnemySpawnPoint [i].SetActive (false);
		 }


	 	if (_HasEnemies)
		{
			// Each level uses its own run of spawn indices: level 1 uses 0–1, level 2 uses 2–3,
			// level 3 uses 4–6, level 4 uses 7–11, level 5 uses 12–16, level 7 uses 17–19 and
			// level 8 uses 20–24. An enemy level with any other number spawns nothing and leaves
			// enemiesCount at its starting value.
			if (LevelData.levelnumberInlevelScript == 1) {
				GameObject Enemy1;
				// GetEnemy hands back an active enemy, either reused or newly created, and its
				// position and rotation are then copied from the spawn point.
				Enemy1 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy1.transform.position = EnemySpawnPoint [0].transform.position;
				Enemy1.transform.rotation = EnemySpawnPoint [0].transform.rotation;

				GameObject Enemy2;
				Enemy2 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy2.transform.position = EnemySpawnPoint [1].transform.position;
				Enemy2.transform.rotation = EnemySpawnPoint [1].transform.rotation;


				EnemySpawnPoint [0].SetActive (true);
				EnemySpawnPoint [1].SetActive (true);


				// Counts every active child of EnemiesObject, not just the enemies placed above,
				// so an enemy that was already active under it is counted too. The loop runs after
				// GetEnemy has activated the new enemies, so they are included.
				for (int i = 0; i < EnemiesObject.transform.childCount; i++) {
					if (EnemiesObject.transform.GetChild (i).gameObject.activeInHierarchy) {
						enemiesCount++;
					}
				}


				// Invoke finds the method by its name string, so renaming ActiveObjectivePanel
				// means changing this string as well. The panel appears after 2 seconds of scaled
				// time, but its text is set right away.
				Invoke ("ActiveObjectivePanel", 2f);
				LevelData.Instance.ObjectiveText.text = " Follow The Map, Find And kill The Enemies. ";

			} else if (LevelData.levelnumberInlevelScript == 2) {
				GameObject Enemy1;
				Enemy1 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy1.transform.position = EnemySpawnPoint [2].transform.position;
				Enemy1.transform.rotation = EnemySpawnPoint [2].transform.rotation;

				GameObject Enemy2;
				Enemy2 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy2.transform.position = EnemySpawnPoint [3].transform.position;
				Enemy2.transform.rotation = EnemySpawnPoint [3].transform.rotation;


				EnemySpawnPoint [2].SetActive (true);
				EnemySpawnPoint [3].SetActive (true);


				for (int i = 0; i < EnemiesObject.transform.childCount; i++) {
					if (EnemiesObject.transform.GetChild (i).gameObject.activeInHierarchy) {
						enemiesCount++;
					}
				}

			
				Invoke ("ActiveObjectivePanel", 2f);
				LevelData.Instance.ObjectiveText.text = " Two Gangsters Attacked Civilians In cafeteria. \n Find A Way To Get Out From This Place.\n Follow The Map, Find And kill Gangsters. ";

			} else if (LevelData.levelnumberInlevelScript == 3) {
				GameObject Enemy1;
				Enemy1 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy1.transform.position = EnemySpawnPoint [4].transform.position;
				Enemy1.transform.rotation = EnemySpawnPoint [4].transform.rotation;

				GameObject Enemy2;
				Enemy2 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy2.transform.position = EnemySpawnPoint [5].transform.position;
				Enemy2.transform.rotation = EnemySpawnPoint [5].transform.rotation;

				GameObject Enemy3;
				Enemy3 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy3.transform.position = EnemySpawnPoint [6].transform.position;
				Enemy3.transform.rotation = EnemySpawnPoint [6].transform.rotation;


				EnemySpawnPoint [4].SetActive (true);
				EnemySpawnPoint [5].SetActive (true);
				EnemySpawnPoint [6].SetActive (true);

				for (int i = 0; i < EnemiesObject.transform.childCount; i++) {
					if (EnemiesObject.transform.GetChild (i).gameObject.activeInHierarchy) {
						enemiesCount++;
					}
				}


				Invoke ("ActiveObjectivePanel", 2f);
				LevelData.Instance.ObjectiveText.text = " You Have 60 Seconds \n Time Is Runing \n Go And Kill Gangsters";

			} else if (LevelData.levelnumberInlevelScript == 4) {
				GameObject Enemy1;
				Enemy1 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy1.transform.position = EnemySpawnPoint [7].transform.position;
				Enemy1.transform.rotation = EnemySpawnPoint [7].transform.rotation;

				GameObject Enemy2;
				Enemy2 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy2.transform.position = EnemySpawnPoint [8].transform.position;
				Enemy2.transform.rotation = EnemySpawnPoint [8].transform.rotation;

				GameObject Enemy3;
				Enemy3 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy3.transform.position = EnemySpawnPoint [9].transform.position;
				Enemy3.transform.rotation = EnemySpawnPoint [9].transform.rotation;

				GameObject Enemy4;
				Enemy4 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy4.transform.position = EnemySpawnPoint [10].transform.position;
				Enemy4.transform.rotation = EnemySpawnPoint [10].transform.rotation;

				GameObject Enemy5;
				Enemy5 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy5.transform.position = EnemySpawnPoint [11].transform.position;
				Enemy5.transform.rotation = EnemySpawnPoint [11].transform.rotation;


				EnemySpawnPoint [7].SetActive (true);
				EnemySpawnPoint [8].SetActive (true);
				EnemySpawnPoint [9].SetActive (true);
				EnemySpawnPoint [10].SetActive (true);
				EnemySpawnPoint [11].SetActive (true);

				for (int i = 0; i < EnemiesObject.transform.childCount; i++) {
					if (EnemiesObject.transform.GetChild (i).gameObject.activeInHierarchy) {
						enemiesCount++;
					}
				}


				Invoke ("ActiveObjectivePanel", 2f);
				LevelData.Instance.ObjectiveText.text = " Clean City Mission \n The City Police Department Recieved Many Complaints About Gangsters. We Should Take action against Gangsters  \n Go And Kill Gangsters.";

			} else if (LevelData.levelnumberInlevelScript == 5) {
				GameObject Enemy1;
				Enemy1 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy1.transform.position = EnemySpawnPoint [12].transform.position;
				Enemy1.transform.rotation = EnemySpawnPoint [12].transform.rotation;

				GameObject Enemy2;
				Enemy2 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy2.transform.position = EnemySpawnPoint [13].transform.position;
				Enemy2.transform.rotation = EnemySpawnPoint [13].transform.rotation;

				GameObject Enemy3;
				Enemy3 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy3.transform.position = EnemySpawnPoint [14].transform.position;
				Enemy3.transform.rotation = EnemySpawnPoint [14].transform.rotation;

				GameObject Enemy4;
				Enemy4 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy4.transform.position = EnemySpawnPoint [15].transform.position;
				Enemy4.transform.rotation = EnemySpawnPoint [15].transform.rotation;

				GameObject Enemy5;
				Enemy5 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy5.transform.position = EnemySpawnPoint [16].transform.position;
				Enemy5.transform.rotation = EnemySpawnPoint [16].transform.rotation;

			
				EnemySpawnPoint [12].SetActive (true);
				EnemySpawnPoint [13].SetActive (true);
				EnemySpawnPoint [14].SetActive (true);
				EnemySpawnPoint [15].SetActive (true);
				EnemySpawnPoint [16].SetActive (true);

				for (int i = 0; i < EnemiesObject.transform.childCount; i++) {
					if (EnemiesObject.transform.GetChild (i).gameObject.activeInHierarchy) {
						enemiesCount++;
					}
				}


				Invoke ("ActiveObjectivePanel", 2f);
				LevelData.Instance.ObjectiveText.text = " Clean City Mission \n Some Gangsters Attacked On Holy Place. They Killed Our Two Police Officers \n Go At Attacked Place And Kill Gangsters.";

			} else if (LevelData.levelnumberInlevelScript == 7) {

				// Level 7 also puts the Child's animator straight into its Terrified state. Child
				// must carry an Animator, otherwise GetComponent returns null and this line throws
				// a NullReferenceException.
				Child.GetComponent<Animator> ().Play ("Terrified");

				GameObject Enemy1;
				Enemy1 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy1.transform.position = EnemySpawnPoint [17].transform.position;
				Enemy1.transform.rotation = EnemySpawnPoint [17].transform.rotation;

				GameObject Enemy2;
				Enemy2 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy2.transform.position = EnemySpawnPoint [18].transform.position;
				Enemy2.transform.rotation = EnemySpawnPoint [18].transform.rotation;

				GameObject Enemy3;
				Enemy3 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy3.transform.position = EnemySpawnPoint [19].transform.position;
				Enemy3.transform.rotation = EnemySpawnPoint [19].transform.rotation;

				EnemySpawnPoint [17].SetActive (true);
				EnemySpawnPoint [18].SetActive (true);
				EnemySpawnPoint [19].SetActive (true);

				for (int i = 0; i < EnemiesObject.transform.childCount; i++) {
					if (EnemiesObject.transform.GetChild (i).gameObject.activeInHierarchy) {
						enemiesCount++;
					}
				}


				Invoke ("ActiveObjectivePanel", 2f);
				LevelData.Instance.ObjectiveText.text = " Save Child From Gangsters!! \n Go At Gangsters Place And Kill Them.";

			} else if (LevelData.levelnumberInlevelScript == 8) {

				GameObject Enemy1;
				Enemy1 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy1.transform.position = EnemySpawnPoint [20].transform.position;
				Enemy1.transform.rotation = EnemySpawnPoint [20].transform.rotation;

				GameObject Enemy2;
				Enemy2 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy2.transform.position = EnemySpawnPoint [21].transform.position;
				Enemy2.transform.rotation = EnemySpawnPoint [21].transform.rotation;

				GameObject Enemy3;
				Enemy3 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy3.transform.position = EnemySpawnPoint [22].transform.position;
				Enemy3.transform.rotation = EnemySpawnPoint [22].transform.rotation;

				GameObject Enemy4;
				Enemy4 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy4.transform.position = EnemySpawnPoint [23].transform.position;
				Enemy4.transform.rotation = EnemySpawnPoint [23].transform.rotation;

				GameObject Enemy5;
				Enemy5 = ObjectPooler.ObjectPoolerInstance.GetEnemy ();
				Enemy5.transform.position = EnemySpawnPoint [24].transform.position;
				Enemy5.transform.rotation = EnemySpawnPoint [24].transform.rotation;

				EnemySpawnPoint [20].SetActive (true);
				EnemySpawnPoint [21].SetActive (true);
				EnemySpawnPoint [22].SetActive (true);
				EnemySpawnPoint [23].SetActive (true);
				EnemySpawnPoint [24].SetActive (true);

				for (int i = 0; i < EnemiesObject.transform.childCount; i++) {
					if (EnemiesObject.transform.GetChild (i).gameObject.activeInHierarchy) {
						enemiesCount++;
					}
				}


				Invoke ("ActiveObjectivePanel", 2f);
				LevelData.Instance.ObjectiveText.text = " We Are Sending You Gangsters Building Location!! \n Go At Gangsters Place And Kill Them.";

			}


		} else if (!_HasEnemies) 
		{
			// Level 6 is set up without enemies: it shows the WaterFall button and its objective.
			// enemiesCount keeps its starting value, and LevelWin waits 5 seconds before the win
			// for this level.
			if (LevelData.levelnumberInlevelScript == 6) {
				WaterFall.gameObject.SetActive (true);
				Invoke ("ActiveObjectivePanel", 2f);
				LevelData.Instance.ObjectiveText.text = " Building Is On Fire!! \n Many Peoples Are Inside The Building They Need Your Help \n Go At Building Place And Save Peoples's Lives";
			}

		}
		// Timerstart is shown only for timed levels. Update checks _HasTimer every frame, so the
		// flag alone decides whether the countdown runs.
		if (_HasTimer)
		{
			Timerstart.SetActive(true);
		}else
		{
			Timerstart.SetActive(false);
		}
		// Both bars start empty, so the countdown and the win bar each begin at 0 percent in this
		// scene.
		imageCompTimer.fillAmount = 0;
		imageComp.fillAmount = 0;
		LoadingWin.SetActive (false);
		WinDialogue.SetActive (false);
		// Moves the player onto the level's start marker, after the enemies have been spawned.
		Player.transform.position = PlayerPosition.transform.position;
		ParticleEffect.SetActive (true);

	}
	void Update()
	{
		if (_HasTimer) 
		{
			int percent = 0;
			if (imageCompTimer.fillAmount != 1) 
			{
				imageCompTimer.fillAmount = imageCompTimer.fillAmount + Time.deltaTime *speedTimer;
				percent = (int)(imageCompTimer.fillAmount * 100);
				// The whole percent is 100 only when the clamped fill is exactly 1 (0.999 gives
				// 99), so this runs on the frame the countdown completes. FailCall then sets
				// timeScale to 0, which makes deltaTime 0 and stops the reset fill from growing
				// again.
				if (percent > 99 && percent <= 100) 
				{
					FailCall ();
					if(AdsPlugin.Instance)
					{
						AdsPlugin.Instance.GameFailPanel();
					}
				}

			}else
			{
				// A full bar is emptied here on the frame after the fail. With time frozen, it
				// then stays empty.
				imageCompTimer.fillAmount = 0;
			}
		}
	}
	/// <summary>
	/// Advances the win bar by one step per call. It does not loop on its own; LevelWin calls it
	/// repeatedly while the player stays in the win zone with no enemies left.
	/// </summary>
	public void WinCall()
	{
		LoadingWin.SetActive (true);
		// Clearing _HasTimer stops Update's countdown, so the level cannot fail while the win bar
		// fills.
		if (_HasTimer) 
		{
			_HasTimer = false;
		}
		// A bar that is already full is emptied instead of winning again, so any call after the
		// win shows 0%.
		if (imageComp.fillAmount != 1) 
		{
			imageComp.fillAmount = imageComp.fillAmount + Time.deltaTime *speed;
			a = (int)(imageComp.fillAmount * 100);
			// Like the countdown's percent, a reaches 100 only when the fill is exactly 1. At that
			// point time is frozen, the loading bar is swapped for the win dialogue, and the ads
			// plugin is notified if it exists.
			if (a > 99 && a <= 100) 
			{
				Time.timeScale = 0;
				Debug.Log ("Game Win");
				LoadingWin.SetActive (false);
				WinDialogue.SetActive (true);
				if(AdsPlugin.Instance)
				{
					AdsPlugin.Instance.GameCompletePanel();
				}
			}
			// Shows the percent from this call, including 100 on the call that wins.
			text.text = a + "%";
		}else
		{
			imageComp.fillAmount = 0;
			text.text = "0%";
		}
	}
	/// <summary>
	/// Freezes scaled time and shows the fail dialogue. Update calls it when the countdown fills.
	/// </summary>
	public void FailCall()
	{
		Time.timeScale = 0;
		FailDialogue.SetActive (true);
	}
	/// <summary>
	/// Target of the delayed Invoke in Start. It shows LevelData's objective panel, whose text
	/// Start has already set.
	/// </summary>
	void ActiveObjectivePanel()
	{
		LevelData.Instance.ObjectivePanel.SetActive (true);
	}

}
