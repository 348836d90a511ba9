/// <summary>
/// 数据定义
/// </summary>
public class DataDef
{
    /// <summary>
    /// 本来是9，不过为了多种状况进行修改,而且为了方便以后修改，…………
    /// </summary>
    public const int CHESSBOARDX = 9;
    /// <summary>
    /// 本来是10，不过为了多种状况进行修改,而且为了方便以后修改，…………
    /// </summary>
    public const int CHESSBOARDY = 10;
    public const int UNDOCOUNT = 3;//悔棋次数


    /// <summary>
    /// 菜单Atlas名称
    /// </summary>
    public const string AtlasMenuName = "Atlas_Menu";

    /// <summary>
    /// 游戏Atlas名称
    /// </summary>
    public const string AtlasGameName = "Atlas_Game";
    /// <summary>
    /// 金币key。
    /// </summary>
    public const string CoinNum = "coinNum";
    /// <summary>
    /// 走棋时间
    /// </summary>
    public const float pieceActionTime = 0.5f;
}
