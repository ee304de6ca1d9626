/*
 * Deals one point of damage to any trigger it enters that is tagged enemy, Human or HumanWomen and
 * carries a NewHealthScript, so a target starting at 3 health falls after three hits. The last tag
 * touched stays in hitTag.
 */
using UnityEngine;
using UnityEngine.UI;


public class punchAndkickScript : MonoBehaviour
{
	protected static punchAndkickScript _instance = null;
	public static punchAndkickScript Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(punchAndkickScript)) as punchAndkickScript;
			}
			return _instance;
		}
	}
	public string hitName;
	public string hitTag;
	public AudioSource HitAudio;
	public AudioSource GirlHitAudio;
	Animator anim;
	// Use this for initialization
	void Start()
	{

	}

	void OnTriggerEnter(Collider other)
	{
		hitTag = other.gameObject.tag;

		if (hitTag == "enemy" || hitTag == "Human" || hitTag == "HumanWomen") 
		{
			Debug.Log ("in player hiting punch if");
			NewHealthScript health = other.gameObject.GetComponent<NewHealthScript> ();
			if (health != null)
			{
				health.TakeDamage(1);
			}
		}



	}
				
	// Update is called once per frame
	void Update()
	{

	}
}
