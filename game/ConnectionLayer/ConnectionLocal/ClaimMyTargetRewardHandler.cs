/*
 * Applies an ad reward locally once emulated latency passes, giving the active hero energy or a
 * random free boost, then saving the player and setting Success.
 */
using System.Collections;
using UnityEngine;

namespace ConnectionLayer.ConnectionLocal
{
	public class ClaimMyTargetRewardHandler : CoroutineHandler<Connection.ClaimMyTargetRewardContext> {
		#region implemented abstract members of CoroutineHandler
		protected override IEnumerator Process(Connection.ClaimMyTargetRewardContext context)
		{
			yield return LocalConnection.EmulateConnectionLatency();
			// Reward types other than Energy and Boost change nothing, yet still save and report
			// success.
			switch (context.RewardType) 
			{
			case Advertisements.RewardType.Energy:
				PlayerInfo.ActiveHero.HACK_AddEnergy(StatsDB.TapjoyEnergyAmount);
				break;
			case Advertisements.RewardType.Boost:
				PlayerInfo.ActiveHero.FreeBoost = (HeroStats.ScrollType)Random.Range(0, 4);
				break;
			}

			LocalConnection.SavePlayerLocal();

			context.Success = true;
		}
		#endregion
	}
}
