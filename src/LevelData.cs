using UnityEngine;
using UnityEngine.UI;

public class LevelData : MonoBehaviour
{

    protected static LevelData _instance;
    public static LevelData Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(LevelData)) as LevelData;
            }

            return _instance;
        }
    }

    //Getting Refrence Objective Panel
    public GameObject ObjectivePanel;
    public Text ObjectiveText;

    public GameObject[] Levels;
    //i is used to set the indexing value of every level
    public static int i;
    public AudioSource buttonclicksound;

    // Start is called before the first frame update
    void Start()
    {
        i = 0;
        while (i < Levels.Length)
        {
            Levels[i].SetActive (false);
            i = i + 1;
        }
        Invoke("CallObjective", 2);
    }

    // Update is called once per frame
    void Update()
    {

    }


    //levelnumberInlevelScript is used to get the respected array index.
    public static int levelnumberInlevelScript = 0;
    public GameObject LevelsIndication;

    //PlayLevel() is used to get the reference of what type of level it wants to play and to which level it needs to traverse
    public void PlayLevel(int levelnumber)
    {
       LevelsIndication.SetActive (false);
       Levels[levelnumber].SetActive (true);
       levelnumberInlevelScript = levelnumber;
       CancelInvoke("CallObjective");
       
    }

    void CallObjective()
    {
        ObjectivePanel.SetActive(true);
        ObjectiveText.text = "Go, Follow The Map And Find A Mission For You";
    }

    public void ObjectivePanelOkClicked()
    {
        buttonclicksound.Play();
        ObjectivePanel.SetActive(false);
    }
}
