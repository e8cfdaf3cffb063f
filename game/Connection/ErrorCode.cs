/*
 * Lists the game's error codes, each pinned to an explicit integer that runs without gaps from 0
 * (NoError) to 34. Because every value is written out, a member's number does not depend on its
 * position in the list.
 */
namespace Connection
{
    public enum ErrorCode
    {
        NoError = 0,
        ConnectionError = 1,
        InternalError = 2,
        ClientNotSync = 3,
        LoginEmailFailed = 4,
        RegisterFailedUserExists = 5,
        RegisterEmailFailed = 6,
        LoginFailedNeedAuth = 7,
        ValidationFailed = 8,
        FacebookLoginFailed = 9,
        OdnoklassnikiLoginFailed = 10,
        SessionExpired = 11,
        UnknownId = 12,
        AlreadyInProgress = 13,
        /// <summary>
        /// Numbers differ from ObsavoStatus: NOT_ENOUGH_GOLD is 15 there, so an integer cast gives
        /// NotEnoughCrystals.
        /// </summary>
        NotEnoughGold = 14,
        NotEnoughCrystals = 15,
        NotEnoughSurvivalTokens = 16,
        GameNotFound = 17,
        InventorySlotUnavailable = 18,
        CantEquipItem = 19,
        CantBuyItem = 20,
        CantUpgradeItem = 21,
        MaxUpgradeLevel = 22,
        NotEnoughResources = 23,
        CantDisassembleItem = 24,
        CantUpgradeTalant = 25,
        HeroNameTooShort = 26,
        HeroNameTooLong = 27,
        HeroNameInvalid = 28,
        HeroNameBusy = 29,
        CantSellItem = 30,
        NotEnoughEnergy = 31,
        NotEnoughLevel = 32,
        NotEnoughFriendSlots = 33,
        /// <summary>
        /// This is the highest value, 34. A new code needs the next free number, 35, because
        /// reusing a number would make two names share one value.
        /// </summary>
        HeroHasTooManyInvitions = 34,
    }
}
