/*
 * Shows the player's sign-in state and avatar, and opens leaderboard and achievement screens
 * through the game service manager. Everything is gated by the Inspector flag hasServices. Each
 * screen action checks the connection first and, if disconnected, starts Connect instead. The
 * first tap therefore signs in, and a later tap opens the screen. Update polls the connection
 * every frame, building the avatar sprite once the photo exists and requesting it once otherwise.
 * Game Center callbacks show native pop-ups.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardManager : MonoBehaviour {
	
	/// <summary>
	/// Set when the photo request is sent, so Update requests it only once; nothing here clears it.
	/// </summary>
	public bool isAvatarLoaded;
	/// <summary>
	/// This id is used both for submitting the score and for showing the board.
	/// </summary>
	public string LeaderBoard = "leaderboard_high_score";
	
	public Texture2D defaultIcon;
	public Image PlayerIcon;
	public Text PlayerName;
	public bool hasServices;
	
	/// <summary>
	/// This fixed value is submitted each time the leaderboard opens; nothing in this class changes
	/// it.
	/// </summary>
	private int hiScore = 100;

	void OnEnable() {
		// hasServices is read at enable time, so changing it later does not add these handlers.
		if (hasServices) {
			UM_GameServiceManager.OnPlayerConnected	    += OnPlayerConnected;
			UM_GameServiceManager.OnPlayerDisconnected  += OnPlayerDisconnected;
			GameCenterManager.OnAuthFinished += OnAuthFinished;
			GameCenterManager.OnScoreSubmitted += OnScoreSubmitted;
		}
	}

	void OnDisable() {
		if (hasServices) {
			UM_GameServiceManager.OnPlayerConnected	    -= OnPlayerConnected;
			UM_GameServiceManager.OnPlayerDisconnected  -= OnPlayerDisconnected;
			GameCenterManager.OnAuthFinished -= OnAuthFinished;
			GameCenterManager.OnScoreSubmitted -= OnScoreSubmitted;
		}
	}
	
	
	
	void OnPlayerConnected() {
		if (UM_GameServiceManager.Instance.Player != null) {
			// While hasServices is set, Update replaces this text with "Connected" or
			// "Disconnected" on the next frame.
			PlayerName.text = UM_GameServiceManager.Instance.Player.Name;
		}
		
	}
	
	void OnPlayerDisconnected() {
		PlayerName.text = string.Empty;
	}
	
	public void Share()
	{
		AdsPlugin.Instance.Share();
	}
	
	
	private void SubmitScore(){
		UM_GameServiceManager.Instance.SubmitScore(LeaderBoard, hiScore);
	}
	
	public void ProfileAction() {
		if (hasServices) {
			ShowLeaderBoardUI();
		}
	}

	public void ShowAchievementUI(){
		if (hasServices) {
		if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
			UM_GameServiceManager.Instance.ShowAchievementsUI ();
		} else {
			UM_GameServiceManager.Instance.Connect();
		}
		}
	}
	
	public void ResetAchievements(){
		if (hasServices) {
		if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				UM_GameServiceManager.Instance.ResetAchievements();
		} else {
				UM_GameServiceManager.Instance.Connect();
		}
		}

	}
	
	/// <summary>
	/// isInceamentalACH chooses between incrementing by incValue and a full unlock. This method
	/// checks neither hasServices nor the connection.
	/// </summary>
	public void SubmitAchievement(string ACH_ID, bool isInceamentalACH, float incValue){
		if(isInceamentalACH){
			UM_GameServiceManager.Instance.IncrementAchievement(ACH_ID, incValue);
		}else {
			UM_GameServiceManager.Instance.UnlockAchievement(ACH_ID);
		}	
	}
	
	public void ShowLeaderBoardUI()
	{
		if (hasServices) {
		if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				// Submits hiScore (100 here) and then opens the board for the same id.
				SubmitScore();			
				UM_GameServiceManager.Instance.ShowLeaderBoardUI(LeaderBoard);
		} else {
				UM_GameServiceManager.Instance.Connect();
		}
	}

	}
	
	
	private void OnScoreSubmitted(GK_LeaderboardResult result) {
		if(result.IsSucceeded) {
			// Reads the current player's all-time score among friends.
			GK_Score score = result.Leaderboard.GetCurrentPlayerScore(GK_TimeSpan.ALL_TIME, GK_CollectionType.FRIENDS);
			IOSNativePopUpManager.showMessage ("Leaderboard " + score.LongScore, "Score: " + score.LongScore + "\nRank:" + score.Rank);
		}
	}
	
	private void OnAuthFinished(SA.Common.Models.Result res) {
		if(res.IsSucceeded) {
			IOSNativePopUpManager.showMessage ("Player Authed ", "ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias);
			// After a successful sign-in, loads info for the same leaderboard id.
			GameCenterManager.LoadLeaderboardInfo(LeaderBoard);
		} else {
			IOSNativePopUpManager.showMessage ("Game Center ", "Player authentication failed");
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (hasServices) {
			if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
				if (UM_GameServiceManager.Instance.Player.SmallPhoto != null) {
					Texture2D photo = UM_GameServiceManager.Instance.Player.SmallPhoto;
					// Builds a new sprite from the whole photo every frame, with a centre pivot
					// and 100 pixels per unit.
					PlayerIcon.overrideSprite = Sprite.Create (photo, new Rect (0, 0, photo.width, photo.height), new Vector2 (0.5f, 0.5f), 100.0f);
				} else if (!isAvatarLoaded) {
					isAvatarLoaded = true;
					UM_GameServiceManager.Instance.Player.LoadSmallPhoto ();
				}
				PlayerName.text = "Connected";
			} else {
				PlayerName.text = "Disconnected";
			}
		}
	}
}
