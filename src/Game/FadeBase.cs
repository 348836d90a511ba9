/*
 * Base fade effect; FadeIn and FadeOut do nothing unless overridden.
 */
using UnityEngine;

namespace Game
{
    public class FadeBase : MonoBehaviour
    {
        public virtual void FadeIn()
        {

        }

        public virtual void FadeOut()
        {

        }
    }
}
