namespace Hurdle_Turtle_2
{
    /// <summary>
    /// What SaveGame writes and LoadGame reads: the five high scores, their holders and the unlocked levels.
    /// </summary>
    public class SaveGameData
    {
        /// <summary>
        /// Five score and tag pairs, like hiscore to hiscore5 in Game1. Level 1 has no unlock flag.
        /// </summary>
        public int BigScore, BigScore2, BigScore3, BigScore4, BigScore5;
        public string BigScoreGamerTag, BigScore2GamerTag, BigScore3GamerTag, BigScore4GamerTag, BigScore5GamerTag;
        public bool flagLevel2UnlockedSave, flagLevel3UnlockedSave, flagLevel4UnlockedSave, flagLevel5UnlockedSave;
    }
}
