/*
 * Lets the player step through character objects with next and previous buttons, showing one at a
 * time with its name and either "Free" or a store price. Ownership is kept in PlayerPrefs as keys
 * "p_0" to "p_3" holding "purchased", and the chosen index is saved under "Selected". Purchases
 * pass a product id to AdsPlugin.Instance, and Start must run first to seed these defaults.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelection : MonoBehaviour {

	public GameObject nextBtn;
	public GameObject prvbtn;
	public GameObject buyBtn;
	public GameObject SelectBtn;
	public GameObject unlockAllbtn;

	public GameObject[] Players;
	public Text player_name;
	public Text price_txt;
	public string[] p_name;
	/// <summary>
	/// Index into both Players and p_name, moved by one per button press.
	/// </summary>
	int currentplayer;
	// Use this for initialization
	void Start () {
		currentplayer=0;
		Players [currentplayer].SetActive (true);
		player_name.text=string.Empty+p_name[currentplayer];
		price_txt.text = "Free";
		prvbtn.SetActive (false);
		buyBtn.SetActive (false);
		// If any of the four ownership keys is missing, character 0 is stored as purchased, so the
		// first character always counts as owned.
		if(!PlayerPrefs.HasKey("p_0")||!PlayerPrefs.HasKey("p_1")||!PlayerPrefs.HasKey("p_2")||!PlayerPrefs.HasKey("p_3")){
			PlayerPrefs.SetString ("p_0", "purchased");
		}
		// Only the first launch gets the default of 0, and an earlier choice is kept.
		if(!PlayerPrefs.HasKey ("Selected")){
			PlayerPrefs.SetInt ("Selected", 0);
		}
	}

	public void NextClickedBtn (){
		currentplayer++;
		if (currentplayer<Players.Length) {
			foreach (GameObject player in Players) {
				player.SetActive (false);
			}
			Players [currentplayer].SetActive (true);
			if (PlayerPrefs.GetString("p_"+currentplayer)=="purchased") {
				SelectBtn.SetActive (true);
				buyBtn.SetActive (false);
			}
			else{
				SelectBtn.SetActive (true);
				buyBtn.SetActive (false);
				price_txt.text = getLocalPrice(currentplayer);
			}

			prvbtn.SetActive (true);
			print ("From Next Current Player=="+currentplayer);
		}
		// With three characters, reaching index 2 hides the next button, so browsing stops at the
		// last one.
		if (currentplayer==(Players.Length-1)) {
			nextBtn.SetActive (false);
		} else {
			nextBtn.SetActive (true);
		}
		if (currentplayer<p_name.Length) {
			player_name.text=string.Empty+p_name[currentplayer];
		}
	}
	public void prvClickedBtn(){
		currentplayer--;
		if (currentplayer>=0) {
			foreach (GameObject player in Players) {
				player.SetActive (false);
			}
			Players [currentplayer].SetActive (true);
			if (PlayerPrefs.GetString("p_"+currentplayer)=="purchased") {
				SelectBtn.SetActive (true);
				buyBtn.SetActive (false);
			}
			else{
				SelectBtn.SetActive (true);
				buyBtn.SetActive (false);
				price_txt.text = getLocalPrice(currentplayer);
			}
			nextBtn.SetActive (true);
			player_name.text=string.Empty+p_name[currentplayer];
		}
		// Index 0 always shows "Free" and hides the previous button, whatever its stored key says.
		if (currentplayer==0) {
			prvbtn.SetActive (false);
			SelectBtn.SetActive (true);
			buyBtn.SetActive (false);
			price_txt.text = "Free";
		}
		else  if (PlayerPrefs.GetString("p_"+currentplayer)=="purchased") {
			SelectBtn.SetActive (true);
			buyBtn.SetActive (false);
		}
		else{
			SelectBtn.SetActive (true);
			buyBtn.SetActive (false);
		}
		if (currentplayer>=0) {
			print ("From Prv Current Player=="+currentplayer);
		}
	}

	/// <summary>
	/// Indexes 1 to 3 map to product ids "p_1" to "p_3", while index 0, any other index, or no
	/// AdsPlugin instance gives "Free".
	/// </summary>
	private string getLocalPrice(int index){
		if (AdsPlugin.Instance) {
			if (index == 0) {
				return "Free";
			} else if (index == 1) {
				return AdsPlugin.Instance.getLocalizePrice ("p_1");
			} else if (index == 2) {
				return AdsPlugin.Instance.getLocalizePrice ("p_2");
			} else if (index == 3) {
				return AdsPlugin.Instance.getLocalizePrice ("p_3");
			} else {
				return "Free";
			}
		} else {
			return "Free";
		}
	}

	/// <summary>
	/// Starts a non-consumable purchase for the shown character's product id; index 0 or no
	/// AdsPlugin instance does nothing.
	/// </summary>
	public void BuyClicked(){
		if (AdsPlugin.Instance) {
			if (currentplayer == 1) {
				if (AdsPlugin.Instance) {
					AdsPlugin.Instance.Purchase_NonConsumable ("p_1");//p_1
				}
				print ("Player_Current=="+currentplayer);
			}
			else
			if (currentplayer == 2) {
				if (AdsPlugin.Instance) {
					AdsPlugin.Instance.Purchase_NonConsumable ("p_2");//p_2
				}
				print ("Player_Current=="+currentplayer);
			}
			else
			if (currentplayer == 3) {
				if (AdsPlugin.Instance) {
					AdsPlugin.Instance.Purchase_NonConsumable ("p_3");//p_3
				}
			}
		}
	}
	/// <summary>
	/// A single "unlock_all" product id covers every character, and with no AdsPlugin instance
	/// nothing happens.
	/// </summary>
	public void UnLockAll(){
		if (AdsPlugin.Instance) {
			AdsPlugin.Instance.Purchase_NonConsumable ("unlock_all");
		}
	}
	/// <summary>
	/// Writes the on-screen index to "Selected", the key that Start defaults to 0.
	/// </summary>
	public void SelectedPlayerClicked(){
		PlayerPrefs.SetInt ("Selected", currentplayer);
	}
}
