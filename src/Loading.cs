/*
 * Starts an asynchronous scene load by name or build index. Each frame it copies the load's
 * progress into the bar's fill, then destroys its own GameObject when loading finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

	public Image bar;
	AsyncOperation operation;
	
	bool isAdd;
	// Use this for initialization
	void Start () {
	}
	public void levelName(string levelName)
	{
		operation=Application.LoadLevelAsync(levelName);
	}

	public void levelName(int levelNo)
	{
		operation=Application.LoadLevelAsync(levelNo);
	}
	// Update is called once per frame
	void Update () {
		// Update reads operation directly, so levelName must run before the first frame.
		bar.fillAmount=operation.progress;

		if(operation.progress>.5f && isAdd==false)
		{
			isAdd=true;
		}



		if(operation.isDone)
		{
			Destroy(this.gameObject);
		}
	}
}
