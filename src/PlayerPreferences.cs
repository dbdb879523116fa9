using UnityEngine;

/// <summary>
/// The player's saved records, all kept in PlayerPrefs: coins are ints, distances and times
/// floats. "Last" is the run just played; the Set of a total adds to it.
/// </summary>
public class PlayerPreferences {

	public int GetTotalCoins(){
		return PlayerPrefs.GetInt("totalCoin");
	}

	public void SetTotalCoins(int coins){
		PlayerPrefs.SetInt("totalCoin", GetTotalCoins() + coins);
	}

	public void SetCoinUse(int coins){
		PlayerPrefs.SetInt("totalCoin", GetTotalCoins() - coins);
	}

	/// <summary>
	/// One coin picked up in the run.
	/// </summary>
	public void SetLastCoins(){
		PlayerPrefs.SetInt("lastCoins", GetLastCoins() + 1);
	}

	public int GetLastCoins(){
		return PlayerPrefs.GetInt("lastCoins");
	}

	public void SetLastDistance(float distance){
		PlayerPrefs.SetFloat("lastDistance", distance);
	}

	public float GetLastDistance(){
		return PlayerPrefs.GetFloat("lastDistance");
	}

	public void SetLastTime(float time){
		PlayerPrefs.SetFloat("lastTime", time);
	}

	public float GetLastTime(){
		return PlayerPrefs.GetFloat("lastTime");
	}

	public void SetStartTime(float time){
		PlayerPrefs.SetFloat("startTime", time);
	}

	public float GetStartTime(){
		return PlayerPrefs.GetFloat("startTime");
	}

	public void SetEndTime(float time){
		PlayerPrefs.SetFloat("endTime", time);
	}

	public float GetEndTime(){
		return PlayerPrefs.GetFloat("endTime");
	}

	/// <summary>
	/// The next run starts with no coins.
	/// </summary>
	public void ResetGamePrefs(){
		PlayerPrefs.SetInt("lastCoins", 0);
	}

	public void SetBestCoins(int coins){
		PlayerPrefs.SetInt("bestCoins", coins);
	}

	public int GetBestCoins(){
		return PlayerPrefs.GetInt("bestCoins");
	}

	public void SetBestDistance(float distance){
		PlayerPrefs.SetFloat("bestDistance", distance);
	}

	public float GetBestDistance(){
		return PlayerPrefs.GetFloat("bestDistance");
	}

	public void SetBestTime(float time){
		PlayerPrefs.SetFloat("bestTime", time);
	}

	public float GetBestTime(){
		return PlayerPrefs.GetFloat("bestTime");
	}

	public void SetTotalDistance(float distance){
		PlayerPrefs.SetFloat("totalDistance", GetTotalDistance() + distance);
	}

	public float GetTotalDistance(){
		return PlayerPrefs.GetFloat("totalDistance");
	}

	public void SetTotalTime(float time){
		PlayerPrefs.SetFloat("totalTime", GetTotalTime() + time);
	}

	public float GetTotalTime(){
		return PlayerPrefs.GetFloat("totalTime");
	}

	public void SetGameOver(){
		PlayerPrefs.SetInt("gameOver", 1);
	}

	public void ResetGameOver(){
		PlayerPrefs.SetInt("gameOver", 0);
	}

	public int GetGameOver(){
		return PlayerPrefs.GetInt("gameOver");
	}

	public void SetGamePlayed(){
		PlayerPrefs.SetInt("gamePlayed", GetGamePlayed() + 1);
	}

	public int GetGamePlayed(){
		return PlayerPrefs.GetInt("gamePlayed");
	}

	/// <summary>
	/// 1 once every car has been bought with the buy-all purchase.
	/// </summary>
	public int GetBuyBtn(){
		return PlayerPrefs.GetInt("BuyBtn");
	}

	public void SetBuyBtn(){
		PlayerPrefs.SetInt("BuyBtn", 1);
	}

	public int GetRemoveAds(){
		return PlayerPrefs.GetInt("RemoveAds");
	}

	/// <summary>
	/// 1 once the player pressed Rate Us on the results screen.
	/// </summary>
	public int GetRateBtn(){
		return PlayerPrefs.GetInt("RateUs");
	}

	/// <summary>
	/// An achievement's state under its own name: 0 locked, 1 unlocked, 2 reported, 3 counted but
	/// not yet reported.
	/// </summary>
	public static int GetAchievementUnlocked(string name){
		return PlayerPrefs.GetInt(name);
	}

	public static void SetAchievementUnlocked(string name, int state){
		PlayerPrefs.SetInt(name, state);
	}
}
