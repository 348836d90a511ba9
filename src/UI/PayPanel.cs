/*
 * None is -1, so a default PayPanel is Money (0), not None.
 */
namespace UI
{
    /// <summary>
    /// 金币、钻石界面
    /// </summary>
    public enum PayPanel
    {
        None = -1,

        Money = 0,

        Diamond,

        Spree
    }
}
