/*
 * Stores the player's saved state in PlayerPrefs under fixed key names, one integer each. ReadData
 * copies every stored value into the matching GameController field. SaveData writes values passed
 * in as arrays, then flushes them. The single instance is made on the first GetInstance call, and
 * ReadData needs GameController.GetInstance to be set already.
 */
using UnityEngine;

/// <summary>
/// Reads and saves the player's records (high score, gold, boosters, sounds, tutorial) through PlayerPrefs.
/// </summary>
public class PlayerRecords
{
	private static PlayerRecords m_Instance = null;			//  Singletone

	private PlayerRecords()
	{
	}

	/// <summary>
	/// The instance is created on the first call and reused by every later call.
	/// </summary>
	public static PlayerRecords GetInstance()
	{
		if ( m_Instance == null ) { m_Instance = new PlayerRecords(); }
		return m_Instance;
	}

	/// <summary>
	/// Reads the saved records into GameController's fields; a key not saved yet keeps the field's value.
	/// </summary>
	public void ReadData()
	{
		GameController gameContRef = GameController.GetInstance;

		// The current field value is the default, so on a first run with nothing saved each field
		// keeps whatever GameController started with.
		gameContRef.PersistantHighScore		= PlayerPrefs.GetInt("PersistantHighScore", gameContRef.PersistantHighScore);
		gameContRef.PersistantGoldCount		= PlayerPrefs.GetInt("PersistantGoldCount", gameContRef.PersistantGoldCount);

		gameContRef.ScoreMultiplyRateLevel	= PlayerPrefs.GetInt("ScoreMultiplyRateLevel", gameContRef.ScoreMultiplyRateLevel);
		gameContRef.ScoreMultiplyLevel		= PlayerPrefs.GetInt("ScoreMultiplyLevel", gameContRef.ScoreMultiplyLevel);
		gameContRef.FoxFrozenLevel			= PlayerPrefs.GetInt("FoxFrozenLevel", gameContRef.FoxFrozenLevel);
		gameContRef.UmbrellaCount			= PlayerPrefs.GetInt("UmbrellaCount", gameContRef.UmbrellaCount);
		gameContRef.BucketCount				= PlayerPrefs.GetInt("BucketCount", gameContRef.BucketCount);

		// 0 means on: SFX plays its sound only when EffectSoundOn is 0, and UIAudioController
		// mutes the click when it is 1.
		gameContRef.EffectSoundOn			= PlayerPrefs.GetInt("EffectSoundOn", gameContRef.EffectSoundOn);
		gameContRef.BackGroundSoundOn		= PlayerPrefs.GetInt("BackGroundSoundOn", gameContRef.BackGroundSoundOn);

		gameContRef.ShouldPlayTutorial		= PlayerPrefs.GetInt("ShouldPlayTutorial", gameContRef.ShouldPlayTutorial);
	}

	/// <summary>
	/// Saves the records in GameController.CallSaveData's order.
	/// </summary>
	public void SaveData(int highScore, int gold, int[] boosterLevels, int[] soundStates, int[] tutorialState)
	{
		// The keys must match ReadData's exactly. boosterLevels needs at least 5 entries,
		// soundStates 2 and tutorialState 1; a shorter array throws part way, after the earlier
		// SetInt calls and before Save.
		PlayerPrefs.SetInt("PersistantHighScore", highScore);
		PlayerPrefs.SetInt("PersistantGoldCount", gold);

		PlayerPrefs.SetInt("ScoreMultiplyRateLevel", boosterLevels[0]);
		PlayerPrefs.SetInt("ScoreMultiplyLevel", boosterLevels[1]);
		PlayerPrefs.SetInt("FoxFrozenLevel", boosterLevels[2]);
		PlayerPrefs.SetInt("UmbrellaCount", boosterLevels[3]);
		PlayerPrefs.SetInt("BucketCount", boosterLevels[4]);

		PlayerPrefs.SetInt("EffectSoundOn", soundStates[0]);
		PlayerPrefs.SetInt("BackGroundSoundOn", soundStates[1]);

		PlayerPrefs.SetInt("ShouldPlayTutorial", tutorialState[0]);

		// Writes the values to storage now instead of leaving it until the application exits.
		PlayerPrefs.Save();
	}
}
