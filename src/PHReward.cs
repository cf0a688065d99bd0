/*
 * Handles PlayHaven reward callbacks by matching the reward name. Gold rewards add gold bars, coin
 * rewards add to both earned and owned coins, and each is saved straight away.
 */
using UnityEngine;

public class PHReward : MonoBehaviour {

	/// <summary>
	/// Called when any reward is received from PlayHaven servers.
	/// Do your bookkeeping in this callback.
	/// </summary>
	void OnPlayHavenRewardGiven(PlayHaven.Reward reward)
	{
		Globals.DEBUG_LOG("Main menu **********************   Reward! "+reward);
			
		Globals.DEBUG_LOG("reward quntity >>"+reward.quantity);
		Globals.DEBUG_LOG("reward quntity >>"+reward.name);
		
		// A reward whose name matches neither check changes nothing.
		PlayerData playData = PlayerData.Instance;
		
	// To give Gold
		if(reward.name == "gold_reward")
		{
			Globals.DEBUG_LOG("Received gold quntity >>"+reward.quantity);
			playData.IncrementGoldBarOwnedByValue(reward.quantity);
			playData.SaveCoinAndGoldBarData();
		}
		
	//To give Coins 
		if(reward.name == "coin_reward")
		{
			Globals.DEBUG_LOG("Received coin quntity >>"+reward.quantity);
			playData.IncrementCoinsEarnedByValue(reward.quantity);
			// Coins count toward both the earned total and the spendable balance.
			playData.IncrementCoinsOwnedByValue(reward.quantity);
			playData.SaveCoinAndGoldBarData();
		}
	}
}
