namespace Game
{
    /// <summary>
    /// What a story trigger does.
    /// </summary>
    public enum StoryTriggerType
    {
        Story = 1,
        DropItem = 2,
    }
}
