/*
 * Stands in for the game server on the device. Most command overrides go through AnswerNoServer,
 * which fails the context with ErrorCode.ConnectionError and calls its finish handler before
 * returning. The ChartBoost and MyTarget ad rewards instead go to handler objects started as
 * coroutines on this component. The status queries report a disconnected, non-production server
 * using the device clock and device identifier. EmulateConnectionLatency gives the fixed server
 * delay as a yield instruction, and SavePlayerLocal writes the active hero's energy and free boost
 * to PlayerPrefs.
 */
using System;
using Connection;
using UnityEngine;

namespace ConnectionLayer.ConnectionLocal
{
    /// <summary>
    /// Локальное (офлайн) соединение: ConnectionManager, которого создает программа.
    /// Сервер игры здесь не воссоздан: награды за рекламу выдаются на устройстве, а все остальные
    /// команды сразу отвечают неуспехом с ErrorCode.ConnectionError (AnswerNoServer).
    /// </summary>
    public class LocalConnection : ConnectionManager
    {
        /// <summary>
        /// Seconds of simulated server delay; EmulateConnectionLatency wraps it in a new
        /// WaitForSeconds on every call.
        /// </summary>
        private const float ConnectionLatency = 0.5f;
        /// <summary>
        /// PlayerPrefs keys under which SavePlayerLocal stores the hero; after a rename, values
        /// already saved on a device stay under the old key.
        /// </summary>
        private const string PlayerPrefs_HeroEnergy = "local_hero_energy";
        private const string PlayerPrefs_HeroFreeBoost = "local_hero_free_boost";

        /// <summary>
        /// One handler per reward kind, held for the connection's lifetime and reused for every
        /// claim of that kind.
        /// </summary>
        private readonly ClaimChartBoostRewardHandler claimChartBoostRewardHandler = new ClaimChartBoostRewardHandler();
        private readonly ClaimMyTargetRewardHandler claimMyTargetRewardHandler = new ClaimMyTargetRewardHandler();

        /// <summary>
        /// Эмуляция задержки ответа сервера.
        /// </summary>
        public static WaitForSeconds EmulateConnectionLatency()
        {
            // Yielding the result from a coroutine suspends it for 0.5 seconds of scaled game
            // time.
            return new WaitForSeconds(ConnectionLatency);
        }

        /// <summary>
        /// Сохраняет активного героя на устройстве.
        /// </summary>
        public static void SavePlayerLocal()
        {
            // PlayerPrefs holds ints, so FreeBoost is stored as its enum number;
            // ScrollType.Health, for example, is stored as 2.
            PlayerPrefs.SetInt(PlayerPrefs_HeroEnergy, PlayerInfo.ActiveHero.Energy);
            PlayerPrefs.SetInt(PlayerPrefs_HeroFreeBoost, (int)PlayerInfo.ActiveHero.FreeBoost);
            // Save writes the pending PlayerPrefs changes to storage now rather than at
            // application quit.
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Ответ на команду, которой нужен сервер игры: его нет, поэтому ConnectionError.
        /// </summary>
        private static void AnswerNoServer(ConnectionHandlerContext context)
        {
            // Success and ErrorCode are set before the handler runs, so it reads the failure. The
            // handler runs within the command call, so the caller gets the answer synchronously;
            // with no handler, only the context changes.
            context.Success = false;
            context.ErrorCode = ErrorCode.ConnectionError;
            if (context.OnFinishedHandler != null)
            {
                context.OnFinishedHandler(context);
            }
        }

        public override DateTime GetServerTime()
        {
            // The device's UTC clock stands in for server time, so it follows any change made to
            // the device clock.
            return DateTime.UtcNow;
        }

        public override string GetPlayerId()
        {
            // The device identifier serves as the player id, so one device maps to one player.
            return SystemInfo.deviceUniqueIdentifier;
        }

        public override bool IsConnected()
        {
            // Always false: no server connection is made here.
            return false;
        }

        public override bool IsProductionServer()
        {
            return false;
        }

        public override string GetServerVersionString()
        {
            // Prefixes the client's own version, since there is no server version to report.
            return "local " + ClientFullVersion;
        }

        public override void ClaimChartBoostReward(ClaimChartBoostRewardContext context)
        {
            // The handler starts its coroutine on this component, so the claim ends asynchronously
            // and stops if this object is deactivated or destroyed first.
            claimChartBoostRewardHandler.StartCoroutineHandler(this, context);
        }

        public override void ClaimMyTargetReward(ClaimMyTargetRewardContext context)
        {
            // Same route as the ChartBoost claim, with its own handler instance.
            claimMyTargetRewardHandler.StartCoroutineHandler(this, context);
        }

        public override void AutoLogin(AutoLoginContext context)
        {
            // Login and registration have no server to answer them, so each one fails at once with
            // ConnectionError.
            AnswerNoServer(context);
        }

        public override void RegisterGuest(RegisterGuestContext context)
        {
            AnswerNoServer(context);
        }

        public override void LoginEmail(LoginEmailContext context)
        {
            AnswerNoServer(context);
        }

        public override void RegisterEmail(LoginEmailContext context)
        {
            AnswerNoServer(context);
        }

        public override void LoginFacebook(LoginFacebookContext context)
        {
            AnswerNoServer(context);
        }

        public override void LoginOdnoklassniki(LoginOdnoklassnikiContext context)
        {
            AnswerNoServer(context);
        }

        public override void Logout(ConnectionHandlerContext context)
        {
            AnswerNoServer(context);
        }

        public override void CreateHero(CreateHeroContext context)
        {
            // Hero commands fail the same way; AnswerNoServer touches only the context, so hero
            // data is left as it was.
            AnswerNoServer(context);
        }

        public override void SetActiveHero(SetActiveHeroContext context)
        {
            AnswerNoServer(context);
        }

        public override void RemoveHero(RemoveHeroContext context)
        {
            AnswerNoServer(context);
        }

        public override void CheckHeroName(CheckHeroNameContext context)
        {
            AnswerNoServer(context);
        }

        public override void SetTutorialPassed(SetTutorialPassedContext context)
        {
            AnswerNoServer(context);
        }

        public override void UsePromocode(UsePromocodeContext context)
        {
            AnswerNoServer(context);
        }

        public override void BuyInventorySlots(ConnectionHandlerContext context)
        {
            AnswerNoServer(context);
        }

        public override void BuyItem(BuyItemContext context)
        {
            // Shopping commands get the same failure, and no inventory changes.
            AnswerNoServer(context);
        }

        public override void PurchaseNotifyOdnoklassniki(PurchaseNotifyOdnoklassnikiContext context)
        {
            AnswerNoServer(context);
        }

        public override void PurchaseGooglePlay(PurchaseGooglePlayContext context)
        {
            // Store purchases are answered with ConnectionError as well, so none is confirmed
            // here.
            AnswerNoServer(context);
        }

        public override void PurchaseAmazon(PurchaseAmazonContext context)
        {
            AnswerNoServer(context);
        }

        public override void PurchaseAppStore(PurchaseAppStoreContext context)
        {
            AnswerNoServer(context);
        }

        public override void SellItem(SellItemContext context)
        {
            AnswerNoServer(context);
        }

        public override void EquipItem(EquipItemContext context)
        {
            AnswerNoServer(context);
        }

        public override void UnequipItem(UnequipItemContext context)
        {
            AnswerNoServer(context);
        }

        public override void EquipPotion(EquipPotionContext context)
        {
            AnswerNoServer(context);
        }

        public override void UpgradeItem(UpgradeItemContext context)
        {
            AnswerNoServer(context);
        }

        public override void DisassembleItem(DisassembleItemContext context)
        {
            AnswerNoServer(context);
        }

        public override void DissassembleItemExtraSuck(DissassembleItemExtraSuckContext context)
        {
            AnswerNoServer(context);
        }

        public override void MergeResources(MergeResourcesContext context)
        {
            AnswerNoServer(context);
        }

        public override void InheritItems(InheritItemsContext context)
        {
            AnswerNoServer(context);
        }

        public override void OpenChest(OpenChestContext context)
        {
            AnswerNoServer(context);
        }

        public override void StartMission(StartMissionContext context)
        {
            // Missions and dungeons need the server too: starting them and claiming their results
            // fail the same way.
            AnswerNoServer(context);
        }

        public override void ClaimMissionResults(ClaimMissionRewardsContext context)
        {
            AnswerNoServer(context);
        }

        public override void ClaimUnityAdsReward(ClaimUnityAdsRewardContext context)
        {
            // Unlike the ChartBoost and MyTarget rewards, the Unity Ads reward is not granted
            // locally and fails like a server command.
            AnswerNoServer(context);
        }

        public override void FinishQuest(FinishQuestContext context)
        {
            AnswerNoServer(context);
        }

        public override void BuyBoosts(BuyBoostsContext context)
        {
            AnswerNoServer(context);
        }

        public override void Revive(ConnectionHandlerContext context)
        {
            AnswerNoServer(context);
        }

        public override void ResetDungeon(ResetDungeonContext context)
        {
            AnswerNoServer(context);
        }

        public override void UpgradeDungeon(DungeonOperationContext context)
        {
            AnswerNoServer(context);
        }

        public override void FinishUpgradingDungeon(DungeonOperationContext context)
        {
            AnswerNoServer(context);
        }

        public override void StartDungeonBranch(StartDungeonBranchContext context)
        {
            AnswerNoServer(context);
        }

        public override void ClaimDungeonRoomResults(ClaimDungeonRoomResultsContext context)
        {
            AnswerNoServer(context);
        }

        public override void UpgradeTalant(UpgradeTalantContext context)
        {
            // Talent upgrades fail the same way and change nothing.
            AnswerNoServer(context);
        }

        public override void FinishUpgradingTalant(FinishUpgradingTalantContext context)
        {
            AnswerNoServer(context);
        }

        public override void RefreshUpgradingTalant(ConnectionHandlerContext context)
        {
            AnswerNoServer(context);
        }

        public override void CheatAddGold(CheatAddGoldContext context)
        {
            // Cheat commands also go through AnswerNoServer, so they grant nothing here.
            AnswerNoServer(context);
        }

        public override void CheatAddCristalls(CheatAddCrystalsContext context)
        {
            AnswerNoServer(context);
        }

        public override void CheatAddExperience(CheatAddExperienceContext context)
        {
            AnswerNoServer(context);
        }

        public override void BuyHeroSlot(BuyHeroSlotContext context)
        {
            AnswerNoServer(context);
        }

        public override void CheatBuyItem(BuyItemContext context)
        {
            AnswerNoServer(context);
        }

        public override void CheatQuest(CheatQuestContext context)
        {
            AnswerNoServer(context);
        }

        public override void CheatResetDailyRewardsTimer(CheatResetDailyRewardsTimerContext context)
        {
            AnswerNoServer(context);
        }

        public override void Friends(FriendsContext context)
        {
            // Friend commands have no server to look up players and fail with ConnectionError.
            AnswerNoServer(context);
        }

        public override void RemoveFriend(RemoveFriendContext context)
        {
            AnswerNoServer(context);
        }

        public override void RemoveManyFriends(RemoveManyFriendsContext context)
        {
            AnswerNoServer(context);
        }

        public override void AddFriend(AddFriendContext context)
        {
            AnswerNoServer(context);
        }

        public override void InviteFriend(InviteOdnoklassnikiFriendContext context)
        {
            AnswerNoServer(context);
        }

        public override void SendEnergy(SendEnergyContext context)
        {
            AnswerNoServer(context);
        }

        public override void SendEnergyAll(SendEnergyAllContext context)
        {
            AnswerNoServer(context);
        }

        public override void FriendStats(FriendStatsContext context)
        {
            AnswerNoServer(context);
        }

        public override void FindFriends(FindFriendsContext context)
        {
            AnswerNoServer(context);
        }

        public override void GetMates(MatesContext context)
        {
            AnswerNoServer(context);
        }

        public override void GetHeroes(HeroesContext context)
        {
            AnswerNoServer(context);
        }

        public override void OkPlayers(OkPlayersContext context)
        {
            AnswerNoServer(context);
        }

        public override void PlayerRename(PlayerRenameContext context)
        {
            AnswerNoServer(context);
        }

        public override void HeroRename(HeroRenameContext context)
        {
            AnswerNoServer(context);
        }

        /// <summary>
        /// Mail commands fail as well, so mail is neither claimed nor deleted.
        /// </summary>
        public override void ClaimMail(ClaimMailContext context)
        {
            AnswerNoServer(context);
        }

        public override void DeleteMail(DeleteMailContext context)
        {
            AnswerNoServer(context);
        }

        public override void SetHeroIcon(SetHeroIconContext context)
        {
            AnswerNoServer(context);
        }

        public override void ClaimDailyReward(ClaimDailyRewardContext context)
        {
            // Daily rewards are not granted locally either; the claim fails like every other
            // server command.
            AnswerNoServer(context);
        }
    }
}
