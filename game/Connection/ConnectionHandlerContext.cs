/*
 * Request context objects for server commands. Each subclass carries the inputs that one
 * ConnectionManager command needs, and the shared base carries the outcome back to the caller. A
 * caller builds a context with a completion callback and passes it to the matching abstract
 * command on ConnectionManager. When the command ends, CoroutineHandler.Finish invokes
 * OnFinishedHandler with that same object. Most subclasses add readonly inputs set once in the
 * constructor, and a few add public collections that their constructors leave null so results can
 * be written into them later. Many subclasses add nothing at all and only give a command its own
 * parameter type.
 */
using System;
using System.Collections.Generic;

namespace Connection
{
    /// <summary>
    /// Контекст исполнения любой команды обмена с сервером. Содержит флаг успешности и код ошибки
    /// (или кода ошибки сервера при неуспехе). Также передается обработчик окончания запроса.
    /// </summary>
	public class ConnectionHandlerContext
    {
        /// <summary>
        /// Starts false in every constructor, so a context that finishes without anything setting
        /// it reads as a failure. CoroutineHandler sets it to false when a request reaches a
        /// handler that is already running.
        /// </summary>
        public bool Success;
        /// <summary>
        /// Starts as NoError even though Success is false, so NoError alone does not mean success.
        /// CoroutineHandler sets AlreadyInProgress when a handler is already running.
        /// </summary>
        public ErrorCode ErrorCode;

        /// <summary>
        /// CoroutineHandler.Finish invokes this with the same context once the command ends. A null
        /// value is allowed, and Finish then skips the call. The field is public and mutable, so it
        /// can be replaced before the command finishes.
        /// </summary>
        public Action<ConnectionHandlerContext> OnFinishedHandler;

        /// <summary>
        /// Every subclass chains to this constructor, so each context begins with Success false,
        /// ErrorCode NoError and the given callback.
        /// </summary>
        public ConnectionHandlerContext(Action<ConnectionHandlerContext> handler)
        {
            Success = false;
            ErrorCode = ErrorCode.NoError;
            OnFinishedHandler = handler;
        }
    }

    /// <summary>
    /// Shared base for the login contexts; ForceLinkThisGuest is the only option it adds.
    /// </summary>
    public class LoginContext : ConnectionHandlerContext
    {
        /// <summary>
        /// Fixed at construction. AutoLoginContext and RegisterGuestContext always pass false. The
        /// email, Facebook and Odnoklassniki contexts default to false but let the caller choose.
        /// </summary>
        public readonly bool ForceLinkThisGuest;

        public LoginContext(Action<ConnectionHandlerContext> handler, bool forceLinkThisGuest)
            : base(handler)
        {
            ForceLinkThisGuest = forceLinkThisGuest;
        }
    }

    /// <summary>
    /// Used by ConnectionManager.AutoLogin. It has no inputs of its own and never sets the guest
    /// link flag.
    /// </summary>
    public class AutoLoginContext : LoginContext
    {
        public AutoLoginContext(Action<ConnectionHandlerContext> handler)
            : base(handler, false)
        {
        }
    }

    /// <summary>
    /// Used by ConnectionManager.RegisterGuest. Like AutoLoginContext, it passes false for the link
    /// flag.
    /// </summary>
    public class RegisterGuestContext : LoginContext
    {
        public RegisterGuestContext(Action<ConnectionHandlerContext> handler)
            : base(handler, false)
        {
        }
    }

    /// <summary>
    /// Used by both LoginEmail and RegisterEmail on ConnectionManager, so one credential pair
    /// serves both login and registration.
    /// </summary>
    public class LoginEmailContext : LoginContext
    {
        /// <summary>
        /// Email and Password are stored as given; the constructor does not check them for null or
        /// empty values.
        /// </summary>
        public readonly string Email;
        public readonly string Password;

        /// <summary>
        /// Here the handler comes after the credentials, and forceLinkThisGuest is optional with a
        /// default of false.
        /// </summary>
        public LoginEmailContext(string email, string password, Action<ConnectionHandlerContext> handler, bool forceLinkThisGuest = false)
            : base(handler, forceLinkThisGuest)
        {
            Email = email;
            Password = password;
        }
    }

    /// <summary>
    /// Holds no token; only the callback and the link flag travel with this request.
    /// </summary>
    public class LoginFacebookContext : LoginContext
    {
        public LoginFacebookContext(Action<ConnectionHandlerContext> handler, bool forceLinkThisGuest = false)
            : base(handler, forceLinkThisGuest)
        {
        }
    }

    /// <summary>
    /// As with the Facebook context, only the callback and the link flag are stored here.
    /// </summary>
    public class LoginOdnoklassnikiContext : LoginContext
    {
        public LoginOdnoklassnikiContext(Action<ConnectionHandlerContext> handler, bool forceLinkThisGuest = false)
            : base(handler, forceLinkThisGuest)
        {
        }
    }

    /// <summary>
    /// Input for ConnectionManager.CreateHero: the chosen name and hero id, both fixed at
    /// construction.
    /// </summary>
    public class CreateHeroContext : ConnectionHandlerContext
    {
        public readonly string HeroName;
        public readonly PlayerInfo.HeroId HeroId;

        public CreateHeroContext(string heroName, PlayerInfo.HeroId heroId, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            HeroName = heroName;
            HeroId = heroId;
        }
    }

    /// <summary>
    /// Identifies the hero to delete by its integer guid.
    /// </summary>
    public class RemoveHeroContext : ConnectionHandlerContext
    {
        public readonly int HeroGuid;

        public RemoveHeroContext(int heroGuid, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            HeroGuid = heroGuid;
        }
    }

    /// <summary>
    /// The class has no result field, so the outcome of the name check can only come back through
    /// Success and ErrorCode.
    /// </summary>
    public class CheckHeroNameContext : ConnectionHandlerContext
    {
        public readonly string HeroName;

        public CheckHeroNameContext(string heroName, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            HeroName = heroName;
        }
    }

    /// <summary>
    /// Selects the active hero by guid, in the same form that RemoveHeroContext uses.
    /// </summary>
    public class SetActiveHeroContext : ConnectionHandlerContext
    {
        public readonly int HeroGuid;

        public SetActiveHeroContext(int heroGuid, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            HeroGuid = heroGuid;
        }
    }

    /// <summary>
    /// Carries two callbacks: the inherited OnFinishedHandler and a separate parameterless
    /// UserCallback. The constructor stores UserCallback, but nothing in this class invokes it.
    /// </summary>
    public class SetTutorialPassedContext : ConnectionHandlerContext
    {
        public readonly string TutorialType;
        /// <summary>
        /// Unlike TutorialType, this field is not readonly, so it can be swapped or cleared after
        /// construction.
        /// </summary>
        public Action UserCallback;

        public SetTutorialPassedContext(string tutorialType, Action userCallback, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            TutorialType = tutorialType;
            UserCallback = userCallback;
        }
    }

    /// <summary>
    /// The promocode text is passed through unchanged; it is not trimmed or validated here.
    /// </summary>
    public class UsePromocodeContext : ConnectionHandlerContext
    {
        public readonly string PromocodeString;

        public UsePromocodeContext(string promocodeString, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            PromocodeString = promocodeString;
        }
    }

    /// <summary>
    /// Name is a mutable field, unlike the readonly inputs of most contexts.
    /// </summary>
    public class PlayerRenameContext : ConnectionHandlerContext
    {
        public string Name;

        public PlayerRenameContext(string name, Action<ConnectionHandlerContext> handler)
            :base(handler)
        {
            Name = name;
        }
    }

    /// <summary>
    /// InstantUpgrade is fixed at construction and sent with the talant id to
    /// ConnectionManager.UpgradeTalant.
    /// </summary>
    public class UpgradeTalantContext : ConnectionHandlerContext
    {
        public readonly HeroStats.TalantId TalantId;
        public readonly bool InstantUpgrade;

        public UpgradeTalantContext(HeroStats.TalantId talantId, bool instantUpgrade, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            TalantId = talantId;
            InstantUpgrade = instantUpgrade;
        }
    }

    /// <summary>
    /// Names the talant whose pending upgrade ConnectionManager.FinishUpgradingTalant completes.
    /// </summary>
    public class FinishUpgradingTalantContext : ConnectionHandlerContext
    {
        public readonly HeroStats.TalantId TalantId;

        public FinishUpgradingTalantContext(HeroStats.TalantId talantId, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            TalantId = talantId;
        }
    }

    /// <summary>
    /// Has no inputs. The constructor leaves the friends list null so that it can receive results.
    /// </summary>
    public class FriendsContext : ConnectionHandlerContext
    {
        public List<FriendProfile> friends;

        public FriendsContext(Action<ConnectionHandlerContext> handler)
            : base(handler)
        { }
    }

    /// <summary>
    /// The constructor takes only the callback and leaves both Uids and UidPlayerIDDictionary null,
    /// so they are filled after construction.
    /// </summary>
    public class OkPlayersContext : ConnectionHandlerContext
    {
        public List<string> Uids;
        public Dictionary<string, string> UidPlayerIDDictionary;

        public OkPlayersContext(Action<ConnectionHandlerContext> handler)
            : base(handler)
        { }
    }

    /// <summary>
    /// Holds the FriendProfile of the friend to remove.
    /// </summary>
    public class RemoveFriendContext : ConnectionHandlerContext
    {
        public FriendProfile profile;

        public RemoveFriendContext(FriendProfile fp, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            profile = fp;
        }
    }

    /// <summary>
    /// Removes friends in bulk by FriendState rather than by a single profile.
    /// </summary>
    public class RemoveManyFriendsContext : ConnectionHandlerContext
    {
        public FriendState State;

        public RemoveManyFriendsContext(FriendState state, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            State = state;
        }
    }

    /// <summary>
    /// Targets a single friend profile; SendEnergyAllContext is the variant without a target.
    /// </summary>
    public class SendEnergyContext : ConnectionHandlerContext
    {
        public FriendProfile profile;

        public SendEnergyContext(FriendProfile fp, Action<ConnectionHandlerContext> handler) : base(handler)
        {
            profile = fp;
        }
    }

    /// <summary>
    /// Carries no target, unlike SendEnergyContext.
    /// </summary>
    public class SendEnergyAllContext : ConnectionHandlerContext
    {
        public SendEnergyAllContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    /// <summary>
    /// Carries the profile of the player to add.
    /// </summary>
    public class AddFriendContext : ConnectionHandlerContext
    {
        public FriendProfile profile;

        public AddFriendContext(FriendProfile fp, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            profile = fp;
        }
    }

    /// <summary>
    /// Takes an OdnoklassnikiFriendProfile rather than a FriendProfile, and is passed to
    /// ConnectionManager.InviteFriend.
    /// </summary>
    public class InviteOdnoklassnikiFriendContext : ConnectionHandlerContext
    {
        public OdnoklassnikiFriendProfile profile;

        public InviteOdnoklassnikiFriendContext(OdnoklassnikiFriendProfile fp, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            profile = fp;
        }
    }

    /// <summary>
    /// Names the friend whose stats ConnectionManager.FriendStats requests.
    /// </summary>
    public class FriendStatsContext : ConnectionHandlerContext
    {
        public FriendProfile profile;

        public FriendStatsContext(FriendProfile fp, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            profile = fp;
        }
    }

    /// <summary>
    /// Combines an input and an output. value is the search string from the constructor, while
    /// friends starts null.
    /// </summary>
    public class FindFriendsContext : ConnectionHandlerContext
    {
        public string value;
        public List<FriendProfile> friends;

        public FindFriendsContext(string v, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            value = v;
        }
    }

    /// <summary>
    /// Same shape as FriendsContext: no inputs, and a null friends list to fill for
    /// ConnectionManager.GetMates.
    /// </summary>
    public class MatesContext : ConnectionHandlerContext
    {
        public List<FriendProfile> friends;

        public MatesContext(Action<ConnectionHandlerContext> handler)
            : base(handler)
        { }
    }

    /// <summary>
    /// Both PlayersIds and Heroes start null, because the constructor takes only the callback.
    /// </summary>
    public class HeroesContext : ConnectionHandlerContext
    {
        public List<string> PlayersIds;
        public List<FriendProfile> Heroes;

        public HeroesContext(Action<ConnectionHandlerContext> handler)
            : base(handler)
        { }
    }

    /// <summary>
    /// Same shape as PlayerRenameContext, with a mutable Name, but passed to
    /// ConnectionManager.HeroRename.
    /// </summary>
    public class HeroRenameContext : ConnectionHandlerContext
    {
        public string Name;

        public HeroRenameContext(string name, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            Name = name;
        }
    }

    /// <summary>
    /// The icon id string is stored as given for ConnectionManager.SetHeroIcon.
    /// </summary>
    public class SetHeroIconContext : ConnectionHandlerContext
    {
        public readonly string IconId;

        public SetHeroIconContext(string iconId, Action<ConnectionHandlerContext> handler)
            : base(handler)
        {
            this.IconId = iconId;
        }
    }

    /// <summary>
    /// Amount for the cheat command; the constructor accepts any int, including zero or a negative
    /// value.
    /// </summary>
    public class CheatAddGoldContext : ConnectionHandlerContext
    {
        public readonly int GoldAmount;

        public CheatAddGoldContext(int goldAmount, Action<ConnectionHandlerContext> handler) : base(handler)
        {
            GoldAmount = goldAmount;
        }
    }

    /// <summary>
    /// Same pattern as the gold cheat, with no range check on the amount.
    /// </summary>
    public class CheatAddCrystalsContext : ConnectionHandlerContext
    {
        public readonly int CrystalsAmount;

        public CheatAddCrystalsContext(int crystalsAmount, Action<ConnectionHandlerContext> handler) : base(handler)
        {
            CrystalsAmount = crystalsAmount;
        }
    }

    /// <summary>
    /// Same pattern again, for experience.
    /// </summary>
    public class CheatAddExperienceContext : ConnectionHandlerContext
    {
        public readonly int ExperienceAmount;

        public CheatAddExperienceContext(int experienceAmount, Action<ConnectionHandlerContext> handler) : base(handler)
        {
            ExperienceAmount = experienceAmount;
        }
    }

    /// <summary>
    /// No inputs; the request is identified only by the command that receives it.
    /// </summary>
    public class BuyHeroSlotContext : ConnectionHandlerContext
    {
        public BuyHeroSlotContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }
    
    /// <summary>
    /// Both fields are mutable strings handed to ConnectionManager.CheatQuest.
    /// </summary>
    public class CheatQuestContext : ConnectionHandlerContext
    {
        public string QuestId;
        public string Arg;

        public CheatQuestContext(string questId, string arg, Action<ConnectionHandlerContext> handler) : base(handler)
        {
            QuestId = questId;
            Arg = arg;
        }
    }

    public class CheatResetDailyRewardsTimerContext : ConnectionHandlerContext
    {
        public CheatResetDailyRewardsTimerContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    /// <summary>
    /// Also reused by ConnectionManager.CheatBuyItem; it has no item fields of its own.
    /// </summary>
    public class BuyItemContext : ConnectionHandlerContext
    {
        public BuyItemContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    /// <summary>
    /// The store purchase contexts here, like this one, hold only the callback and no purchase data
    /// fields.
    /// </summary>
    public class PurchaseNotifyOdnoklassnikiContext : ConnectionHandlerContext
    {
        public PurchaseNotifyOdnoklassnikiContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class PurchaseGooglePlayContext : ConnectionHandlerContext
    {
        public PurchaseGooglePlayContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class PurchaseAmazonContext : ConnectionHandlerContext
    {
        public PurchaseAmazonContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class PurchaseAppStoreContext : ConnectionHandlerContext
    {
        public PurchaseAppStoreContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class SellItemContext : ConnectionHandlerContext
    {
        public SellItemContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class EquipItemContext : ConnectionHandlerContext
    {
        public EquipItemContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class UnequipItemContext : ConnectionHandlerContext
    {
        public UnequipItemContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class EquipPotionContext : ConnectionHandlerContext
    {
        public EquipPotionContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class UpgradeItemContext : ConnectionHandlerContext
    {
        public UpgradeItemContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class DisassembleItemContext : ConnectionHandlerContext
    {
        public DisassembleItemContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class DissassembleItemExtraSuckContext : ConnectionHandlerContext
    {
        public DissassembleItemExtraSuckContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class MergeResourcesContext : ConnectionHandlerContext
    {
        public MergeResourcesContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class InheritItemsContext : ConnectionHandlerContext
    {
        public InheritItemsContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class OpenChestContext : ConnectionHandlerContext
    {
        public OpenChestContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class StartMissionContext : ConnectionHandlerContext
    {
        public StartMissionContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class ClaimMissionRewardsContext : ConnectionHandlerContext
    {
        public ClaimMissionRewardsContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class ClaimUnityAdsRewardContext : ConnectionHandlerContext
    {
        public ClaimUnityAdsRewardContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class FinishQuestContext : ConnectionHandlerContext
    {
        public FinishQuestContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class BuyBoostsContext : ConnectionHandlerContext
    {
        public BuyBoostsContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class ResetDungeonContext : ConnectionHandlerContext
    {
        public ResetDungeonContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    /// <summary>
    /// Shared by UpgradeDungeon and FinishUpgradingDungeon on ConnectionManager.
    /// </summary>
    public class DungeonOperationContext : ConnectionHandlerContext
    {
        public DungeonOperationContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class StartDungeonBranchContext : ConnectionHandlerContext
    {
        public StartDungeonBranchContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class ClaimDungeonRoomResultsContext : ConnectionHandlerContext
    {
        public ClaimDungeonRoomResultsContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class ClaimMailContext : ConnectionHandlerContext
    {
        public ClaimMailContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class DeleteMailContext : ConnectionHandlerContext
    {
        public DeleteMailContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    public class ClaimDailyRewardContext : ConnectionHandlerContext
    {
        public ClaimDailyRewardContext(Action<ConnectionHandlerContext> handler) : base(handler)
        {
        }
    }

    /// <summary>
    /// Records which advertisement reward type is being claimed; ClaimMyTargetRewardContext has the
    /// same shape.
    /// </summary>
    public class ClaimChartBoostRewardContext : ConnectionHandlerContext
    {
        public readonly Advertisements.RewardType RewardType;

        public ClaimChartBoostRewardContext(Advertisements.RewardType rewardType, Action<ConnectionHandlerContext> handler) : base(handler)
        {
            RewardType = rewardType;
        }
    }

    /// <summary>
    /// Same single field as ClaimChartBoostRewardContext, but for
    /// ConnectionManager.ClaimMyTargetReward.
    /// </summary>
    public class ClaimMyTargetRewardContext : ConnectionHandlerContext
    {
        public readonly Advertisements.RewardType RewardType;

        public ClaimMyTargetRewardContext(Advertisements.RewardType rewardType, Action<ConnectionHandlerContext> handler) : base(handler)
        {
            RewardType = rewardType;
        }
    }
}
