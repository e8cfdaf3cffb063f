/*
 * Lists the Obsavo connection layer's status values. They are numbered implicitly, counting up
 * from CONNECTION_ERROR at -2, so UNKNOWN_STATUS is -1 and OK is 0.
 */
namespace ConnectionLayer.Obsavo
{
    public enum ObsavoStatus
    {
        CONNECTION_ERROR = -2,
        UNKNOWN_STATUS,
        OK,
        ERROR,
        BAD,
        BANNED,
        FAILED,
        USER_EXISTS,
        NO_SESSION,
        NOT_EXISTS,
        INVALID,
        WRONG_VERSION,
        HERO_NAME_BUSY,
        HERO_NAME_TOO_SHORT,
        NOT_ENOUGH_CRYSTALS,
        WRONG_HERO_INDEX,
        UNKNOWN_ID,
        NOT_ENOUGH_GOLD,
        CANT_BUY_ITEM,
        PLAYER_NOT_SYNC,
        INVENTORY_SLOT_UNAVAILABLE,
        CANT_SELL_ITEM,
        CANT_EQUIP_ITEM,
        CANT_UPGRADE_ITEM,
        MAX_UPGRADE_LEVEL,
        NOT_ENOUGH_RESOURCES,
        NOT_ENOUGH_SURVIVAL_TOKENS,
        GAME_NOT_FOUND,
        NOT_ENOUGH_FRIEND_SLOTS,
        /// <summary>
        /// As the last member this has the value 27. Inserting a member anywhere above it shifts
        /// the value of every member that follows.
        /// </summary>
        HERO_HAS_TOO_MANY_INVITIONS
    }
}
