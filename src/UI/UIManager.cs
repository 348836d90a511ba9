namespace UI
{
    /// <summary>
    /// Shows menus for buttons that only know a MenuType.
    /// </summary>
    public static class UIManager
    {
        public static void Show(MenuType menu)
        {
            MainUIController.Instance.Show(menu);
        }
    }
}
