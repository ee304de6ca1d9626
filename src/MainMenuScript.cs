/*
 * Handles the main menu's buttons, and every handler except remove-ads plays ButtonAudio first.
 * Back and player selection swap the mainmenu and playerSelection panels, and Play creates the
 * loading prefab under the canvas and gives it the scene to load. The store, rate and privacy
 * buttons open external pages, and the exit buttons show or hide ExitPanel or quit. AdsPlugin is
 * called only when its instance exists.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {


	protected static MainMenuScript _instance = null;
	public static MainMenuScript Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(MainMenuScript)) as MainMenuScript;
			}
			return _instance;
		}
	}

	public GameObject ExitPanel,CanvasObj;
	public GameObject playerSelection;
	public GameObject mainmenu;
	public GameObject LoadingPrefab;


	public AudioSource ButtonAudio;
	// Use this for initialization
	void Start () {
		// Restores normal time, because a level can leave timeScale at 0 and that value carries
		// into this scene.
		Time.timeScale = 1;
		 if (AdsPlugin.Instance)
		{
			AdsPlugin.Instance.ShowBanner ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// buttons function calling //

	public void backFromSelectionBtn()
	{
		ButtonAudio.Play ();
		mainmenu.SetActive (true);
		playerSelection.SetActive (false);
	}

	public void PlayerSelectionBtn()
	{
		ButtonAudio.Play();
		mainmenu.SetActive (false);
		playerSelection.SetActive (true);
	}

	public void PlayButtonClicked()
	{
		ButtonAudio.Play();
		GameObject loadingPrefab = Instantiate (LoadingPrefab);
		// The loading object gets the scene name first and is parented afterwards. Passing false
		// to SetParent keeps the prefab's local layout values instead of preserving its world
		// position.
		loadingPrefab.GetComponent<Loading> ().levelName ("SmallCity (Touch)");
		loadingPrefab.transform.SetParent (CanvasObj.transform, false);
	}

	public void MoreButtonClicked()
	{
		ButtonAudio.Play();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Games");
	}

	public void RateUsButtonClicked()
	{
		ButtonAudio.Play();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + Application.identifier);
	}

	public void PrivacyPolicyClicked()
	{
		ButtonAudio.Play();
		Application.OpenURL ("https://sample-games.example/");
		if (AdsPlugin.Instance) 
		{
			AdsPlugin.Instance.EveryLoadingScreen ();
		}
	}
	public void removeAds_btn()
	{
		if (AdsPlugin.Instance)
		{
			AdsPlugin.Instance.Purchase_NonConsumable ("remove_ads");
		}
	}

	public void ExitButtonClicked()
	{
		ButtonAudio.Play();
		ExitPanel.SetActive (true);
		if (AdsPlugin.Instance)
		{
			AdsPlugin.Instance.ExitGamePanel ();
		}
	}

	public void ExitYesClicked()
	{
		ButtonAudio.Play();
		Application.Quit ();
	}

	public void ExitNoClicke()
	{
		ButtonAudio.Play();
		ExitPanel.SetActive (false);
	}


	/// buttons funcitons calling end //



}
