/*
 * Holds no logic; MainBoard uses it to reach the settings panel's GameObject and its
 * BoardAnimation.
 */
using UnityEngine;
using UnityEngine.UI;
using GameClient;
using UnityEngine.EventSystems;

namespace UI
{
    public class Setting : MonoBehaviour
    {
    }
}
