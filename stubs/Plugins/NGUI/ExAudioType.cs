// Stand-in for the game's sound types as NGUI's UIPlaySound hook passes them (UIPlaySound.onExUISoundPlay); the names the game and its sound config use.
public enum ExAudioType
{
    None,
    LevelUp,
    MISSION_ACCEPT,
    MISSION_COMPLETE,
    UITip_BuildingLevelUp,
    EATUIRculture,
    ItemMessageTipAudio,
    AutoSkillLvUp,
    EAT_PROMPT_Normal,
}
