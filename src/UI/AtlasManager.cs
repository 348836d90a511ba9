using UnityEngine;

namespace UI
{
    /// <summary>
    /// Finds a sprite of one of the game's atlases (Atlas_Game, Atlas_Menu) by its name.
    /// </summary>
    public static class AtlasManager
    {
        public static Sprite GetSprite(string atlas, string spriteName)
        {
            return Resources.Load<Sprite>(atlas + "/" + spriteName);
        }
    }
}
