/*
 * Grants an ad reward locally after simulated latency: energy or a random free boost goes to the
 * active hero, then the player is saved and the context marked successful.
 */
using System.Collections;
using UnityEngine;

namespace ConnectionLayer.ConnectionLocal
{
	public class ClaimChartBoostRewardHandler : CoroutineHandler<Connection.ClaimChartBoostRewardContext>  {
		#region implemented abstract members of CoroutineHandler
		protected override IEnumerator Process(Connection.ClaimChartBoostRewardContext context)
		{
			yield return LocalConnection.EmulateConnectionLatency();
			switch (context.RewardType) 
			{
			case Advertisements.RewardType.Energy:
				PlayerInfo.ActiveHero.HACK_AddEnergy(StatsDB.TapjoyEnergyAmount);
				break;
			case Advertisements.RewardType.Boost:
				// Integer Random.Range excludes 4, so the boost gets a ScrollType with underlying
				// value 0 to 3.
				PlayerInfo.ActiveHero.FreeBoost = (HeroStats.ScrollType)Random.Range(0, 4);
				break;
			}

			LocalConnection.SavePlayerLocal();

			context.Success = true;
		}
		#endregion
	}
}
