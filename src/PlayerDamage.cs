/*
 * Handles the player's hit reactions. Entering a trigger tagged enemy or bullets plays HitAudio,
 * sets TakingPunch, pushes the rigidbody toward world -Z and clears TakingPunch 0.4 seconds later.
 * PlayerDead plays Dying and shows failedPanel after 4 seconds. Both delays use scaled time, so
 * they stall while timeScale is 0.
 */
using UnityEngine;

public class PlayerDamage : MonoBehaviour {


	protected static PlayerDamage _instance = null;
	public static PlayerDamage Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(PlayerDamage)) as PlayerDamage;
			}
			return _instance;
		}
	}
	public string hitName ;
	public string hitTag;
	Animator anim;

	public AudioSource HitAudio;
	public GameObject failedPanel;
	// Use this for initialization
	void Start () 
	{
		anim = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	void OnCollisionEnter(Collision other)
	{
		
		hitName = other.gameObject.name;
		hitTag  = other.gameObject.tag;

	} 
	void OnTriggerEnter(Collider other)
	{
		hitTag = other.gameObject.tag;

		if (hitTag == "enemy" || hitTag == "bullets") 
		{
			HitAudio.Play ();
		anim.SetBool ("TakingPunch", true);
			// With the default Force mode, this applies 10 along world back for one physics step,
			// whichever way the player is facing.
			GetComponent <Rigidbody>().AddForce(Vector3.back * 10f);
			Invoke ("TakingPunchOff", 0.4f);
		}
	}
	void TakingPunchOff()
	{
		
		anim.SetBool ("TakingPunch", false);
	}



	public void PlayerDead()
	{
		anim.Play ("Dying");
		Invoke ("FailCall", 4f);
	}

	public void FailCall()
	{
		failedPanel.SetActive (true);
	}
	public void OnBombButtonClick()
	{
		anim.Play ("Bomb Animation");
	}

}
