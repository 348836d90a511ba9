namespace GameClient
{
    /// <summary>
    /// Events of the game sent through ModEventManager; AllEvent registers a listener for every event.
    /// </summary>
    public enum EventEnum
    {
        None,
        AllEvent,
        Game_Start,
        Game_Win,
        Game_Failed,
        Game_Stroy_Triggered,
        Game_Get_Item,
        Game_Boss_PreSpawn,
        Game_Boss_PostSpawned,
        Game_Enter_Area,
        Game_Area_End,
        Game_WaveStart,
        Game_WaveEnd,
        Game_LevelEnd,
        Player_LevelUp,
    }
}
