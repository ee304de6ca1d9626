/*
 * Handles enemy health and hit reactions. Health returns to 3 on every enable, so an object that
 * is deactivated and enabled again starts full. Player contact plays a sound and sets TakingPunch,
 * which Update clears once the animator has entered that state. When TakeDamage brings health to
 * exactly zero it plays Dying, and two seconds later Die deactivates the object and lowers
 * LevelHandler.enemiesCount.
 */
using UnityEngine;

public class NewHealthScript : MonoBehaviour {
	Animator anim;

	public string hitTagName;
	public string hitTag;

	protected static NewHealthScript _instance;
	public static NewHealthScript Instance
	{
		get 
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(NewHealthScript)) as NewHealthScript;
			}
			return _instance;
		}
	}

	int startingHealth = 3;
	public int currentHealth = 0;

	void Start () 
	{
		anim = gameObject.GetComponent<Animator> ();
	}
	void Update()
	{
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("TakingPunch")) 
		{
			anim.SetBool ("TakingPunch", false);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		hitTagName = other.gameObject.tag;

		if (hitTagName == "Player") 
		{
			gameObject.GetComponent<AudioSource> ().Play ();
			anim.SetBool ("TakingPunch", true);
		}

	}
	void OnEnable()
	{
		currentHealth = startingHealth;
	}






	public void TakeDamage (int damageAmount)
	{
		currentHealth -= damageAmount;
		if (currentHealth == 0) 
		{
			anim.Play("Dying");
			Invoke ("Die", 2f);
		}

	}
	void Die()
	{
		gameObject.SetActive (false);
		LevelHandler.InstanceLevelHandler.enemiesCount--;
		Debug.Log ("Enemies Left: " + LevelHandler.InstanceLevelHandler.enemiesCount);
	}


}
