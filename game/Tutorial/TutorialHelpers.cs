/*
 * Declares four enumerations of named integer constants for the tutorial: menu tutorial steps,
 * screen targets a tutorial can mark, states of a tutorial character's animation, and in-game
 * tutorial topics. They hold no state or logic.
 */
namespace Tutorial
{
    /// <summary>
    /// Every member has an explicit number from 0 to 11 with no gaps, so reordering entries keeps
    /// each name's number, while a new member needs an unused number.
    /// </summary>
    public enum MenuTotorials
    {
        QuestPart1 = 0,
        QuestPart2 = 1,
        Trainer = 2,
        Inventory = 3,
        Potion = 4,
        Scrolls = 5,
        BlackSmithUpgrade = 6,
        BlackSmithDissasemble = 7,
        SurvivalTicket = 8,
        Shop = 9,
        FirstMission = 10,
        ReplayMission = 11,
    }

    /// <summary>
    /// None is 0, the default for any Mask field left unset.
    /// </summary>
    public enum Mask
    {
        None = 0,
        AttackButton = 1,
        Special1Button = 2,
        Special2Button = 3,
        Special3Button = 4,
        MoveArea = 5,
        MovePoint = 6,
        Hero = 7,
        FightButton = 8,
        FirstMissionButton = 9,
        InventoryButton = 10,
        InventoryHeroStat = 11,
        InventoryItemStat = 12,
        InventoryFirstSlot = 13,
        InventoryHeroArmSlot = 14,
        InventoryEquipButton = 15,
        PotionGameplaySlot = 16,
        SurvivalMission = 17,
        BlacksmithButton = 18,
        UpgradeButton = 19,
        DisassembleButton = 20,
        TrainerButton = 21,
        QuestButton = 22,
        FirstQuestButton = 23,
        QuestRewardInfo = 24,
        QuestTargets = 25,
        MissionWindowBooster = 26,
        MissionWindowHenchmans = 27,
        MissionWindowStartButton = 28,
        QuestClaimReward = 29,
        TrainerWindowTalantsIcon = 30,
        TrainerWindowTalantTrainForGold = 31,
        TrainerWindowTalantTrainForCrystal = 32,
        TrainerWindowTalantInfo = 33,
        ComfirmationPopup = 34,
        MissionProgressBar = 35,
        HeroLifeBar = 36,
        MainMenuPanelBackButton = 37,
        AutoBattleButton = 38,
        TrainerWindowBackButton = 39,
        UpgradeItemTableSlot = 40,
        ItemInfoPopup = 41,
        RoomArrow = 42,
        SpecialAttack = 43,
        Options = 44,
    }

    /// <summary>
    /// Only Idle is fixed at 0; Emotion1 and Disable take 1 and 2 by order, so inserting a member
    /// before them renumbers them.
    /// </summary>
    public enum TutorialCharacterAnimationState
    {
        Idle = 0, 
        Emotion1,
        Disable,
    }

    /// <summary>
    /// FirstStart is 0 and the rest count up by order to 4, so a default GameTutorial value reads
    /// as FirstStart.
    /// </summary>
    public enum GameTutorial
    {
        FirstStart = 0,
        Potion,
        EnemySpecialAttack,
        SpecialAbility,
        AutoBattle,
    }
}
