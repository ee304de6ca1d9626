using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonHandler: MonoBehaviour
{
    //getting References
    public GameObject PausePanel;
    public GameObject[] Levels;
    public GameObject MainWorld;
    public GameObject failPanel;
    public GameObject ObjecticePanel;
    public Text ObjectivText;
    public AudioSource ButtonClickAudio;

    public GameObject CanvasObj;
    public GameObject LoadingPrefab;

    //Start Function is Used to Define the initial Values and Called Whenever an Scene is Load
    void Start()
    {
        if (PlayerPrefs.GetInt("Bonus") != 1)
        {
            PlayerPrefs.SetInt("Bonus", 1);
            ObjecticePanel.SetActive(true);
            ObjectivText.text = "Your Super Power are Deactivate \nGo And Get A Mission to Activate your Super Powers!!";
        }
        Time.timeScale = 1;
        if(AdsPlugin.Instance)
        {
            AdsPlugin.Instance.HideBanner();
        }
        
    }
    
    void Update()
    {
      
    }

    //Pause Button Clicked -> stop the timeScale and set PlayPanel to True
    public void PauseButtonClicked()
    {
        ButtonClickAudio.Play();
        Time.timeScale = 0;   
        PausePanel.SetActive(true);
        if(AdsPlugin.Instance)
        {
            AdsPlugin.Instance.GamePausePanel();
        }
      

    }
    //Resume Function is Used to get back to the Combat Scene or Level Scene
    public void ResumeButtonClicked()
    {
        ButtonClickAudio.Play();
        Time.timeScale = 1;
        PausePanel.SetActive(false);
    }

    //Restart Function is Used to Restart The Level
    public void RestartButtonClicked()
    {
        ButtonClickAudio.Play();
        if(AdsPlugin.Instance)
        {
            AdsPlugin.Instance.ReplayButton();
        }
        Time.timeScale = 1;
        GameObject loadingPrefab = Instantiate(LoadingPrefab);
        loadingPrefab.GetComponent<Loading>().levelName("SmallCity (Touch)");
        loadingPrefab.transform.SetParent(CanvasObj.transform, false);
        
    }

    // MainWorld Function is Used to get back to the Combat Scene or Level Scene
    public void MainWorldButtonClicked()
    {
        ButtonClickAudio.Play();
        
            GameObject loadingPrefab = Instantiate(LoadingPrefab);
            loadingPrefab.GetComponent<Loading>().levelName("SmallCity (Touch)");
            loadingPrefab.transform.SetParent(CanvasObj.transform, false);
        

    }
    //home Function is Used Gets the Player back to the Home Screen
    public void HomeButtonClicked()
    {
        ButtonClickAudio.Play();
            GameObject loadingPrefab = Instantiate(LoadingPrefab);
            loadingPrefab.GetComponent<Loading>().levelName("Main_Menu");
            loadingPrefab.transform.SetParent(CanvasObj.transform, false);
        if(AdsPlugin.Instance)
        {
            AdsPlugin.Instance.EveryLoadingScreen();
        }
    }
}
