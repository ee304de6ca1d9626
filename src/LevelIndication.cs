/*
 * Works as a level-select trigger. While the player stays inside, each physics step advances a
 * loading bar. When the bar is full, the level whose number is this object's name starts through
 * LevelData.PlayLevel and is saved under the RestartValue PlayerPrefs key. Leaving the trigger
 * hides and empties the bar.
 */
using UnityEngine;
using UnityEngine.UI;
 


public class LevelIndication : MonoBehaviour {


	protected static LevelIndication _instance = null; 
	public static LevelIndication Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(LevelIndication)) as LevelIndication;
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public int levelnumber;
	public GameObject  LoadingWin;
	public Text text;
	public Image imageComp;
	/// <summary>
	/// The added fills add up to roughly elapsed time × speed, so at 0.2 the bar fills after about
	/// 5 seconds inside the trigger.
	/// </summary>
	public float speed = 0.2f;
	private int percent;

 
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			
			// int.Parse throws FormatException if the object's name is not a whole number.
			levelnumber = int.Parse (gameObject.name);

			LevelPlayHandle (levelnumber);

		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
			LoadingWin.SetActive (false);
			imageComp.fillAmount = 0;
			percent = 0;
		}
	}


	public void LevelPlayHandle(int levelnumber)
	{
		LoadingWin.SetActive (true);
		if (imageComp.fillAmount != 1) 
		{
			imageComp.fillAmount = imageComp.fillAmount + Time.deltaTime *speed;
			percent = (int)(imageComp.fillAmount * 100);
			if (percent > 99 && percent <= 100) 
			{
				
				LoadingWin.SetActive (false);
				LevelData.Instance.PlayLevel (levelnumber);
				PlayerPrefs.SetInt ("RestartValue", levelnumber);
			}
			text.text = percent + "%";
		}else
		{
			imageComp.fillAmount = 0;
			text.text = "0%";
		}
	}


}
