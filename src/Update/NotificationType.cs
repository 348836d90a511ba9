namespace Update
{
    /// <summary>
    /// The four clock entries take values 0 to 3; PowerFull starts at 4.
    /// </summary>
    public enum NotificationType
    {
        // 通知类型
        Nine_Clock,

        Twelve_Clock,

        Eighteen_Clock,

        Twenty_one_Clock,

        PowerFull, //体力满了

        SkillFull, //特性满了

        ResFull, //资源满了

        Attacked, //家园被攻击了

        Chat    //队伍聊天信息
    }
}
