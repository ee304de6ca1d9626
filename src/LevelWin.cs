/*
 * Acts as the win zone. While the player stays inside with LevelHandler.enemiesCount at zero, each
 * physics step calls WinCall, or for level 6 schedules it 5 seconds later. Leaving resets the win
 * bar and cancels every pending delayed call.
 */
using UnityEngine;

public class LevelWin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		


	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player") 
		{
	
			LevelHandler.InstanceLevelHandler.LoadingWin.SetActive(false);
			LevelHandler.InstanceLevelHandler.imageComp.fillAmount = 0;
			LevelHandler.InstanceLevelHandler.a = 0;
			CancelInvoke ("InvokeLevelWin");

		}

	}
	void OnTriggerStay(Collider collide)
	{
		if (collide.gameObject.tag == "Player") 
		{

		if (LevelHandler.InstanceLevelHandler.enemiesCount == 0) 
			{

				if (LevelData.levelnumberInlevelScript == 6)
				{
					Invoke ("InvokeLevelWin", 5f);
				}else
				{
				LevelHandler.InstanceLevelHandler.WinCall ();
				}
			}
		}
	}
	void InvokeLevelWin()
	{
		LevelHandler.InstanceLevelHandler.WinCall ();
	}
}
