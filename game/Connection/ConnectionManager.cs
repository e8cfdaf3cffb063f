/*
 * Abstract Unity singleton for the client side of server communication. It declares one abstract
 * command per request, each taking a context, and holds the shared state those commands rely on.
 * Awake registers the first enabled instance; a later instance destroys its own ConnectionRoot.
 * Start then calls OnStart, which loads saved auth settings, rolls the A/B flags and advances the
 * session counter. Subclasses change auth state through the Set...Auth methods and persist it with
 * SaveAuthSettings. ShowLoader and HideLoader keep a nesting count so the wait indicator stays up
 * while any CoroutineHandler runs.
 */
using System;
using UnityEngine;

namespace Connection
{
    /// <summary>
    /// Класс синглтон, отвечающий за всю взаимодействие с каким-либо сереввером.
    /// </summary>
    public abstract class ConnectionManager : MonoBehaviour
    {
        /// <summary>
        /// Версия клиента.
        /// </summary>
        public const int ClientVersion = 42;

        /// <summary>
        /// В каком окружении запускать клиента.
        /// Sandbox значит, что запускается тестовый клиент.
        /// Production значит, что запускается клиент, который подключается к базе, с которой работают все актуальные версии игры.
        /// </summary>
		public static Enviroment ClientEnvironment = Enviroment.Sandbox;

        /// <summary>
        /// Builds the version from ClientVersion, so with ClientVersion 42 it returns "1.0.42".
        /// </summary>
        public static string ClientFullVersion
        {
            get
            {
                return string.Format("1.0.{0}", ClientVersion);
            }
        }

        public enum Enviroment
        {
            /// <summary>
            /// Клиент, который запускается "в продакшен" и подключается к базе данных, с которой работают остальные клиенты.
            /// </summary>
			Production,

            /// <summary>
            /// Запускается для внутреннего тестирования.
            /// </summary>
			Sandbox,
        }

        /// <summary>
        /// Scene references assigned in the inspector. Awake, OnStart and the loader methods use
        /// ConnectionRoot, FpsIndicatorRoot, LoaderObject and LoaderMeshRenderer without null
        /// checks, so they must be set.
        /// </summary>
        public GameObject FpsIndicatorRoot;
        public GameObject ConnectionRoot;
        public GameObject LoaderObject;
        public MeshRenderer LoaderMeshRenderer;
        public GameObject DevelopmentBuildIndicator;

        /// <summary>
        /// Set in Awake by the first enabled instance and cleared in OnDestroy only when that same
        /// instance is destroyed. CoroutineHandler reaches the manager through this property.
        /// </summary>
        public static ConnectionManager Instance { get; private set; }

        /// <summary>
        /// Awake fetches this from the same GameObject and initialises it, replacing any value
        /// assigned in the inspector.
        /// </summary>
        public Advertisements Advertisements;

        /// <summary>
        /// Nesting depth of ShowLoader calls; the loader object stays visible while this is above
        /// zero.
        /// </summary>
        private int showLoaderCount;

        /// <summary>
        /// номер сессии клиента
        /// </summary>
        public int CurrentSessionNum;

        /// <summary>
        /// PlayerPrefs key for the count of earlier launches. OnStart reads it into
        /// CurrentSessionNum and stores that value plus one.
        /// </summary>
        private const string SETTING_SESSION_COUNTER = "session_counter";

        #region Settings///////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Все открытые a/b - тесты
        /// </summary>
        [Flags]
        public enum ABGroups
        {
            /// <summary>
            /// Each group is a separate bit, so ABValues can hold all three at once. For example,
            /// DefaultControlMode and SkipIntro together give 1 | 4 = 5.
            /// </summary>
            DefaultControlMode = 1 << 0,
            AutoCreateHero = 1 << 1,
            SkipIntro = 1 << 2
        }

        /// <summary>
        /// Bit set of ABGroups values. Awake resets it to 0, and the Roll methods fill it during
        /// OnStart.
        /// </summary>
        public int ABValues { private set; get; }
        /// <summary>
        /// Sets or clears one group's bit without touching the others; a combined flag value
        /// changes every bit it contains.
        /// </summary>
        public void SetABGroupValue(ABGroups group, bool value)
        {
            if (value)
            {
                ABValues |= (int)group;
            }
            else
            {
                // Clearing uses the complement mask: with ABValues 7 and SkipIntro (4), 7 & ~4
                // leaves 3.
                ABValues &= ~(int)group;
            }
        }

        public bool GetABGroupValue(ABGroups group)
        {
            // True if any bit of the given group is set; for a single flag, that is just that
            // flag.
            return (ABValues & (int)group) != 0;
        }


        /// <summary>
        /// PlayerPrefs keys for the saved A/B choices. Reads use -1 as the default to detect a
        /// choice that has not been made yet.
        /// </summary>
        private const string PlayerPrefs_AutoCreateHeroABGroup = "AutoCreateHeroABGroup";
        private const string PlayerPrefs_SkipIntroABGroup = "SkipIntroABGroup";

        /// <summary>
        /// Chooses the default control mode once and stores it through SettingsPopup; later
        /// launches reuse the saved mode.
        /// </summary>
        private void RollControlModeABValue()
        {
            GamepadController.ControllMode controllMode = SettingsPopup.GetSavedControlMode();
            // None means no mode is saved yet. A player who has not passed the first tutorial gets
            // Commandpad; anyone else gets Slide.
            if (controllMode == GamepadController.ControllMode.None)
            {
                bool isFirstLaunch = !Tutorial.TutorialManager.IsFistTutorialPassed();
                controllMode = isFirstLaunch ? GamepadController.ControllMode.Commandpad : GamepadController.ControllMode.Slide;

                Debug.Log("CONTROL MODE SELECTED: " + controllMode);
                // 0 - слайд, 1 - коммандпад
                LogEvent("Login", "SelectControlModeABGroup", string.Empty, (int)controllMode);
                // Saving here sends the next launch down the else branch, so the player keeps the
                // same mode.
                SettingsPopup.SaveControlMode(controllMode);
            }
            else
            {
                Debug.Log("CONTROL MODE ALREADY SAVED: " + controllMode);
            }

            // The DefaultControlMode bit is set only for Commandpad, whether the mode was just
            // chosen or loaded.
            SetABGroupValue(ABGroups.DefaultControlMode, controllMode == GamepadController.ControllMode.Commandpad);
        }

        /// <summary>
        /// 0 - если герои автоматически не создаются
        /// 1 - если герои автоматически создаются
        /// </summary>
        private void RollAutoCreateHeroABValue()
        {
            // -1 marks a missing key, since this method only ever stores 0.
            int savedValue = PlayerPrefs.GetInt(PlayerPrefs_AutoCreateHeroABGroup, -1);
            if (savedValue == -1)
            {
                // A first roll stores 0 here, so the AutoCreateHero bit stays clear for new
                // installs.
                savedValue = 0;

                // 0 - не создаем. 1 - создаем
                LogEvent("Login", "SelectAutoCreateHeroABGroup", string.Empty, savedValue);
                PlayerPrefs.SetInt(PlayerPrefs_AutoCreateHeroABGroup, savedValue);
            }

            SetABGroupValue(ABGroups.AutoCreateHero, savedValue != 0);
        }

        /// <summary>
        /// 0 - если не скипаем
        /// 1 - если скипаем
        /// </summary>
        private void RollSkipIntroABValue()
        {
            // Uses the same -1 sentinel as the auto-create group.
            int savedValue = PlayerPrefs.GetInt(PlayerPrefs_SkipIntroABGroup, -1);
            if (savedValue == -1)
            {
                // Only players who have not passed the first tutorial are randomised, and only
                // they have the result saved. Others get 0 without saving, so the check runs again
                // on the next launch.
                if (!Tutorial.TutorialManager.IsFistTutorialPassed())
                {
                    // Random.value lies in [0, 1] and only values above 0.5 give 1, so roughly
                    // half of new players skip the intro.
                    savedValue = UnityEngine.Random.value > 0.5f ? 1 : 0;
                    Debug.Log("SKIP INTRO AB VALUE: " + savedValue);
                    // 0 - не скипается. 1 - скипается
                    LogEvent("Login", "SelectSkipIntroABGroup", string.Empty, savedValue);
                    PlayerPrefs.SetInt(PlayerPrefs_SkipIntroABGroup, savedValue);
                }
                else
                {
                    savedValue = 0;
                }
            }

            SetABGroupValue(ABGroups.SkipIntro, savedValue != 0);
        }

        #endregion

        #region CoreFunctions
        //---------------------------------------------------------------------

        protected void Awake()
        {
            // Cleared before the enabled check, so even a disabled or duplicate instance starts
            // with no A/B bits.
            ABValues = 0;
            // A disabled component neither registers as the singleton nor destroys anything.
            if (!enabled)
            {
                return;
            }

            // A second manager destroys its own ConnectionRoot and returns, so only the first one
            // survives.
            if (Instance != null)
            {
                Destroy(ConnectionRoot);
                return;
            }
            else
            {
                Instance = this;
                // Keeps ConnectionRoot alive across scene loads, so the object behind Instance is
                // not destroyed on a scene change.
                DontDestroyOnLoad(ConnectionRoot);
                // Stops the device screen from sleeping while the game runs.
                Screen.sleepTimeout = SleepTimeout.NeverSleep;

                this.Advertisements = GetComponent<Advertisements>();
                // Advertisements must be on the same GameObject. Init is called only for the
                // registered instance.
                this.Advertisements.Init();
            }

            // Reached only by the registered instance, because both earlier branches return.
            FPSIndicator.InitializeVSync();
            FpsIndicatorRoot.SetActive(false);
        }

        protected void Start()
        {
            OnStart();
        }

        protected virtual void OnDestroy()
        {
            // The guard keeps the destruction of a duplicate from clearing the real singleton.
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Отображает окно "ожидание ответа сервера".
        /// </summary>
        public void ShowLoader()
        {
            LoaderObject.SetActive(true);
            // Each call must be matched by one HideLoader. After two ShowLoader calls, two
            // HideLoader calls are needed before the loader hides.
            showLoaderCount++;
        }

        /// <summary>
        /// Скрывает окно "ожидание ответа сервера".
        /// </summary>
        public void HideLoader()
        {
            // An unmatched HideLoader logs an error and leaves the count at zero instead of
            // letting it go negative.
            if (showLoaderCount <= 0)
            {
                Debug.LogError("Hide connection loader error : not shown!");
            }
            else
            {
                showLoaderCount--;
            }

            // Hides only when the count is zero, so with nested requests the first one to finish
            // leaves the loader visible.
            if (showLoaderCount <= 0)
            {
                LoaderObject.SetActive(false);
            }
        }

        public bool IsInProgress
        {
            // True while at least one ShowLoader call is unmatched. CoroutineHandler keeps it true
            // for the whole run of each command.
            get { return showLoaderCount > 0; }
        }
        /// <summary>
        /// Возвращает время сервера.
        /// </summary>
        public abstract DateTime GetServerTime();

        /// <summary>
        /// Уникальный айди игрока на сервере.
        /// </summary>
		public abstract string GetPlayerId();

        /// <summary>
        /// Установлена ли связь с сереввером?
        /// </summary>
		public abstract bool IsConnected();

        /// <summary>
        /// Установлена ли связь с продакшн версией?
        /// </summary>
		public abstract bool IsProductionServer();

        /// <summary>
        /// Возвращает строку с версией сервера.
        /// </summary>
		public abstract string GetServerVersionString();

        #endregion

        #region Commands///////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// The commands are abstract. The context passed to each one carries its inputs and,
        /// through OnFinishedHandler, the route back to the caller.
        /// </summary>
        public abstract void AutoLogin(AutoLoginContext context);

        public abstract void RegisterGuest(RegisterGuestContext context);

        public abstract void LoginEmail(LoginEmailContext context);

        /// <summary>
        /// RegisterEmail takes the same LoginEmailContext as LoginEmail.
        /// </summary>
        public abstract void RegisterEmail(LoginEmailContext context);

        public abstract void LoginFacebook(LoginFacebookContext context);

        public abstract void LoginOdnoklassniki(LoginOdnoklassnikiContext context);
        
        /// <summary>
        /// Logout, BuyInventorySlots, Revive and RefreshUpgradingTalant take the plain base
        /// context.
        /// </summary>
        public abstract void Logout(ConnectionHandlerContext context);
        
        public abstract void CreateHero(CreateHeroContext context);

        public abstract void SetActiveHero(SetActiveHeroContext context);

        public abstract void RemoveHero(RemoveHeroContext context);

        public abstract void CheckHeroName(CheckHeroNameContext context);

        public abstract void SetTutorialPassed(SetTutorialPassedContext context);

        public abstract void UsePromocode(UsePromocodeContext context);

        public abstract void BuyInventorySlots(ConnectionHandlerContext context);
        
        public abstract void BuyItem(BuyItemContext context);
        
        public abstract void PurchaseNotifyOdnoklassniki(PurchaseNotifyOdnoklassnikiContext context);

        public abstract void PurchaseGooglePlay(PurchaseGooglePlayContext context);

        public abstract void PurchaseAmazon(PurchaseAmazonContext context);

        public abstract void PurchaseAppStore(PurchaseAppStoreContext context);

        public abstract void SellItem(SellItemContext context);
        
        public abstract void EquipItem(EquipItemContext context);
        
        public abstract void UnequipItem(UnequipItemContext context);
        
        public abstract void EquipPotion(EquipPotionContext context);
        
        public abstract void UpgradeItem(UpgradeItemContext context);
        
        public abstract void DisassembleItem(DisassembleItemContext context);

        public abstract void DissassembleItemExtraSuck(DissassembleItemExtraSuckContext context);

        public abstract void MergeResources(MergeResourcesContext context);

        public abstract void InheritItems(InheritItemsContext context);

        public abstract void OpenChest(OpenChestContext context);

        public abstract void StartMission(StartMissionContext context);
        
        public abstract void ClaimMissionResults(ClaimMissionRewardsContext context);

        public abstract void ClaimUnityAdsReward(ClaimUnityAdsRewardContext context);

        public abstract void ClaimChartBoostReward(ClaimChartBoostRewardContext context);

        public abstract void ClaimMyTargetReward(ClaimMyTargetRewardContext context);

        public abstract void FinishQuest(FinishQuestContext context);
        
        public abstract void BuyBoosts(BuyBoostsContext context);
        
        public abstract void Revive(ConnectionHandlerContext context);
        
        public abstract void ResetDungeon(ResetDungeonContext context);

        /// <summary>
        /// Both dungeon upgrade steps share DungeonOperationContext.
        /// </summary>
        public abstract void UpgradeDungeon(DungeonOperationContext context);
        
        public abstract void FinishUpgradingDungeon(DungeonOperationContext context);

        public abstract void StartDungeonBranch(StartDungeonBranchContext context);

        public abstract void ClaimDungeonRoomResults(ClaimDungeonRoomResultsContext context);

        public abstract void UpgradeTalant(UpgradeTalantContext context);

        public abstract void FinishUpgradingTalant(FinishUpgradingTalantContext context);

        public abstract void RefreshUpgradingTalant(ConnectionHandlerContext context);

        public abstract void CheatAddGold(CheatAddGoldContext context);

        public abstract void CheatAddCristalls(CheatAddCrystalsContext context);

        public abstract void CheatAddExperience(CheatAddExperienceContext context);

        public abstract void BuyHeroSlot(BuyHeroSlotContext context);

        /// <summary>
        /// Takes the same BuyItemContext as BuyItem.
        /// </summary>
        public abstract void CheatBuyItem(BuyItemContext context);

        public abstract void CheatQuest(CheatQuestContext context);

        public abstract void CheatResetDailyRewardsTimer(CheatResetDailyRewardsTimerContext context);

        public abstract void Friends(FriendsContext context);

        public abstract void RemoveFriend(RemoveFriendContext context);

        public abstract void RemoveManyFriends(RemoveManyFriendsContext context);

        public abstract void AddFriend(AddFriendContext context);

        public abstract void InviteFriend(InviteOdnoklassnikiFriendContext context);

        public abstract void SendEnergy(SendEnergyContext context);

        public abstract void SendEnergyAll(SendEnergyAllContext context);

        public abstract void FriendStats(FriendStatsContext context);

        public abstract void FindFriends(FindFriendsContext context);

        public abstract void GetMates(MatesContext context);
        
        public abstract void GetHeroes(HeroesContext context);
        
        public abstract void OkPlayers(OkPlayersContext context);

        public abstract void PlayerRename(PlayerRenameContext context);
        
        public abstract void HeroRename(HeroRenameContext context);
        
        public abstract void ClaimMail(ClaimMailContext context);
        
        public abstract void DeleteMail(DeleteMailContext context);

        public abstract void SetHeroIcon(SetHeroIconContext context);

        public abstract void ClaimDailyReward(ClaimDailyRewardContext context);

        #endregion

        #region Авторизация ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// In this class, None is set only by ClearAuthSettings. ReloadAuthSettings passes Guest as
        /// the fallback to Utility.EnumFromString.
        /// </summary>
        public enum AuthType
        {
            Guest,
            Email,
            Facebook,
            Odnoklassniki,
            None
        }

        /// <summary>
        /// Changed only by the Set...Auth methods, ClearAuthSettings and ReloadAuthSettings.
        /// </summary>
        public AuthType CurrentAuthType { get; private set; }
        public bool IsOdnoklassnikiLaunch()
        {
            return CurrentAuthType == AuthType.Odnoklassniki;
        }

        /// <summary>
        /// In-memory credential state for the current auth type. Each Set...Auth method empties
        /// most of the fields that belong to other types.
        /// </summary>
        protected string CurrentGuestId { get; private set; }
        protected string CurrentAccountName { get; private set; }
        protected string CurrentFbToken { get; private set; }
        protected string CurrentOKToken { get; private set; }
        protected string CurrentAccountPassword { get; private set; }
        protected bool CurrentHasEmailAccount { get; private set; }

        /// <summary>
        /// PlayerPrefs keys for saved auth state. The Facebook and Odnoklassniki tokens have no key
        /// and are not saved.
        /// </summary>
        private const string SETTING_AUTH_TYPE_STRING = "auth_type";
        private const string SETTING_GUEST_ID_STRING = "guest_id";
        private const string SETTING_ACCOUNT_EMAIL_STRING = "account_email";
        private const string SETTING_ACCOUNT_PASSWORD_STRING = "account_password";

        /// <summary>
        /// Writes the auth type, guest id, email and password, then flushes PlayerPrefs with Save.
        /// </summary>
        protected void SaveAuthSettings()
        {
            PlayerPrefs.SetString(SETTING_AUTH_TYPE_STRING, CurrentAuthType.ToString());
            PlayerPrefs.SetString(SETTING_GUEST_ID_STRING, CurrentGuestId);
            PlayerPrefs.SetString(SETTING_ACCOUNT_EMAIL_STRING, CurrentAccountName);
            PlayerPrefs.SetString(SETTING_ACCOUNT_PASSWORD_STRING, CurrentAccountPassword);
            PlayerPrefs.Save();

            // The email-account flag is derived again after saving, so after any save it is true
            // exactly when the type is Email.
            CurrentHasEmailAccount = CurrentAuthType == AuthType.Email;
        }

        protected void ReloadAuthSettings()
        {
            // The auth type is stored under its enum name, as SaveAuthSettings writes it with
            // ToString.
            CurrentAuthType = Utility.EnumFromString<AuthType>(PlayerPrefs.GetString(SETTING_AUTH_TYPE_STRING, null), AuthType.Guest);
            // A missing guest id stays null, while a missing email or password defaults to an
            // empty string.
            CurrentGuestId = PlayerPrefs.GetString(SETTING_GUEST_ID_STRING, null);
            CurrentAccountName = PlayerPrefs.GetString(SETTING_ACCOUNT_EMAIL_STRING, string.Empty);
            CurrentAccountPassword = PlayerPrefs.GetString(SETTING_ACCOUNT_PASSWORD_STRING, string.Empty);
            CurrentHasEmailAccount = CurrentAuthType == AuthType.Email;
        }

        /// <summary>
        /// Changes the in-memory state only; callers persist it with SaveAuthSettings. GuestId is
        /// left as it was.
        /// </summary>
        protected void SetEmailAuth(string email, string password, bool hasAccount)
        {
            CurrentAuthType = AuthType.Email;
            CurrentAccountName = email;
            CurrentAccountPassword = password;
            CurrentHasEmailAccount = hasAccount;
            CurrentFbToken = string.Empty;
            CurrentOKToken = string.Empty;
        }

        /// <summary>
        /// Empties the guest id along with everything else, so a following SetGuestId with a
        /// non-empty id is needed to give the guest an identity.
        /// </summary>
        protected void SetGuestAuth()
        {
            CurrentAuthType = AuthType.Guest;
            CurrentGuestId = string.Empty;
            CurrentAccountName = string.Empty;
            CurrentAccountPassword = string.Empty;
            CurrentFbToken = string.Empty;
            CurrentOKToken = string.Empty;
            CurrentHasEmailAccount = false;
        }

        /// <summary>
        /// Keeps the token in memory only, because SaveAuthSettings does not write it.
        /// </summary>
        protected void SetFacebookAuth(string token)
        {
            CurrentAuthType = AuthType.Facebook;
            CurrentAccountName = string.Empty;
            CurrentAccountPassword = string.Empty;
            CurrentFbToken = token;
            CurrentOKToken = string.Empty;
            CurrentHasEmailAccount = false;
        }

        /// <summary>
        /// Keeps the Odnoklassniki token in memory only, as with the Facebook token.
        /// </summary>
        protected void SetOdnoklassnikiAuth(string token)
        {
            Debug.Log("Connection: SetOdnoklassnikiAuth.");
            CurrentAuthType = AuthType.Odnoklassniki;
            CurrentAccountName = string.Empty;
            CurrentAccountPassword = string.Empty;
            CurrentFbToken = string.Empty;
            CurrentOKToken = token;
            CurrentHasEmailAccount = false;
        }

        /// <summary>
        /// Sets the type to None, empties the guest id and password, then saves at once. The
        /// account email is not cleared, so it is saved as it was.
        /// </summary>
        protected void ClearAuthSettings()
        {
            CurrentAuthType = AuthType.None;
            CurrentGuestId = string.Empty;
            CurrentAccountPassword = string.Empty;
            SaveAuthSettings();
        }

        /// <summary>
        /// Stores a guest id only when it is consistent with the current auth type, and persists it
        /// immediately.
        /// </summary>
        protected void SetGuestId(string guestId)
        {
            // An empty id is refused in Guest mode; removing the id must go through
            // ClearAuthSettings.
            if (CurrentAuthType == AuthType.Guest && string.IsNullOrEmpty(guestId))
            {
                Debug.LogError("Internal Error: can't set empty GuestId while AuthType == Guest! Use 'ClearAuthSettings' method to remove old GuestId value!");
                return;
            }

            // A non-empty id is refused outside Guest mode, while an empty one is accepted there
            // and clears the stored id.
            if (CurrentAuthType != AuthType.Guest && !string.IsNullOrEmpty(guestId))
            {
                Debug.LogError("Set GuestId ('" + guestId + "'), but connection is setup to login as " + CurrentAuthType + ". Received value would be ignored!");
                return;
            }

            // Replacing a different existing id only logs a warning; the new id still replaces it.
            if (!string.IsNullOrEmpty(CurrentGuestId) && !string.IsNullOrEmpty(guestId) && CurrentGuestId != guestId)
            {
                Debug.LogWarning("Set GuestId ('" + guestId + "'), but player is already registered as guest '" + CurrentGuestId + "'. New value will be used in the future!");
            }

            CurrentGuestId = guestId;

            SaveAuthSettings();
        }



        #endregion

        #region Virtual
        //---------------------------------------------------------------

        protected virtual void OnStart()
        {
            // Hides the loader at start and sets its renderer's sorting order to 2.
            LoaderObject.SetActive(false);
            LoaderMeshRenderer.sortingOrder = 2;

            // загрузка разных настроек для авторизации
            this.ReloadAuthSettings();

            // The rolls run after the auth settings are loaded. They call LogEvent, which is empty
            // here but can be overridden to report the choices.
            RollControlModeABValue();
            RollAutoCreateHeroABValue();
            RollSkipIntroABValue();

            // The session number is the count of earlier launches: 0 on the first launch, after
            // which the stored value becomes 1.
            CurrentSessionNum = PlayerPrefs.GetInt(SETTING_SESSION_COUNTER, 0);
            PlayerPrefs.SetInt(SETTING_SESSION_COUNTER, CurrentSessionNum + 1);
            PlayerPrefs.Save();

            Debug.Log(string.Format("Current session num: {0}", CurrentSessionNum));
        }

        protected virtual void Update()
        {
        }

        /// <summary>
        /// CoroutineHandler.Finish calls this before the context's callback; it does nothing in
        /// this class.
        /// </summary>
        public virtual void OnHandlerFinished(ConnectionLayer.CoroutineHandlerBase handler)
        {
        }

        /// <summary>
        /// Analytics hooks with empty bodies, for subclasses to override.
        /// </summary>
        public virtual void LogScreen(string screenName)
        {
        }

        public virtual void LogEvent(string category, string action, string label = "", long value = 0)
        {
        }

        public virtual void LogPurchase(string transactionId, string productId, string category, float price, long quantity, string currencyCode)
        {
        }

        #endregion
    }
}
