// Stand-in for Unity's LayerMask: layer masks from layer names. The names are Unity's built-in
// layers (0 Default, 1 TransparentFX, 2 Ignore Raycast, 4 Water, 5 UI) plus the game's own, which
// the project settings would hold: 11 "11_SelectHero".
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] names = CreateNames();

        static string[] CreateNames()
        {
            string[] table = new string[32];
            table[0] = "Default";
            table[1] = "TransparentFX";
            table[2] = "Ignore Raycast";
            table[4] = "Water";
            table[5] = "UI";
            table[11] = "11_SelectHero";
            return table;
        }

        /// <summary>The mask of the named layers; unknown names add nothing.</summary>
        public static int GetMask(params string[] layerNames)
        {
            if (layerNames == null)
                throw new ArgumentNullException("layerNames");
            int mask = 0;
            foreach (string name in layerNames)
            {
                int layer = Array.IndexOf(names, name);
                if (name != null && layer >= 0)
                    mask |= 1 << layer;
            }
            return mask;
        }
    }
}
