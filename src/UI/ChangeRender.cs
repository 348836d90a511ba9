/*
 * Every frame writes order into the sortingOrder of each listed renderer, so any other change to
 * those values is overwritten on the next frame.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class ChangeRender : MonoBehaviour
    {
        public int order;
        public List<Renderer> Renderers;
        public void Update()
        {
            for (var i = 0; i < Renderers.Count; i++)
            {
                Renderers[i].sortingOrder = order;
            }
        }
    }
}
