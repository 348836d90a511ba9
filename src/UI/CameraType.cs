namespace UI
{
    /// <summary>
    /// camara类型
    /// </summary>
    public enum CameraType
    {
        /// <summary>
        /// 人物相机
        /// </summary>
        characterCamera,

        /// <summary>
        /// 武器相机
        /// </summary>
        weaponCamera,

        /// <summary>
        /// 主武器相机
        /// </summary>
        mainWeaponCamera
    }
}
