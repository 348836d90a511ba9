using UnityEngine;

/// <summary>
/// Shortcuts on components and transforms used across the game.
/// </summary>
public static class ComponentExt
{
    public static RectTransform rectTransform(this Component c)
    {
        return (RectTransform)c.transform;
    }

    public static void SetPositionX(this Transform t, float x)
    {
        Vector3 position = t.position;
        position.x = x;
        t.position = position;
    }

    /// <summary>
    /// A point h above the transform, as CharacterBase.HigherPosition gives for characters.
    /// </summary>
    public static Vector3 HigherPosition(this Transform t, float h = 1)
    {
        return t.position + new Vector3(0, h, 0);
    }

    public static void SetUniformLocalScale(this Transform t, float s)
    {
        t.localScale = Vector3.one * s;
    }
}
