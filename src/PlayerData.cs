using UnityEngine;

/// <summary>
/// A data container. It contains the current game mode and accessor functions, score related stuffs, etc.
/// For playler best score alone accessor functions are enough. The score is increased by a function
/// that also sets the BestScore as required.
/// </summary>

public class PlayerData
{
	public static int CurrentGameMode = 0;

	public static int PlayerScore;

	/// <summary>
	/// One key per mode, e.g. mode 2 uses "PlayerBestScore2". It reads 0 when nothing is stored.
	/// </summary>
	public static int PlayerBestScore
	{
	get{
			return PlayerPrefs.GetInt("PlayerBestScore" + CurrentGameMode,0);
		}
	set
		{
			PlayerPrefs.SetInt("PlayerBestScore" + CurrentGameMode, value);			
		}
	}

	public static void increasePlayerScore(int score){
		PlayerScore += score;
		// The best score is saved and submitted every time the running score passes it, so this
		// can happen several times in one run.
		if(PlayerScore > PlayerBestScore)
		{
			PlayerBestScore = PlayerScore;
			SoundManager.instance.PlayApplauseSound();		
			if (InGameAdsHandler.instance != null) {
				InGameAdsHandler.instance.SubmitScoreToGameCentre (PlayerBestScore);
			}
		}
	}
}
