/// <summary>
/// How a request to the game server ended; WebItem.CallBackType holds it.
/// </summary>
public enum CallBackTypeEnum
{
    SUCCESS,
    ERROR,
    TIMEOUT,
}
