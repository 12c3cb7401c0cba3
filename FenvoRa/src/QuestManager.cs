using System;

/// <summary>
/// Quest state the menus watch: an event raised when the quest data is done loading (the red dots
/// refresh on it) and whether the quest UI has been refreshed since.
/// </summary>
public static class QuestManager
{
    public static Action gQuestDataDone;
    public static bool isUI_Refreshed;
}
