/*
 * Controls a character's look by writing shader properties on each renderer's material. These
 * cover outline width for selection, outline colour alpha to hide the outline, a light multiplier
 * for a short hurt flash, and overall alpha. SetHurt starts the flash and Update ends it once
 * HurtLightTime has passed. The normal and invincible materials are swapped on the first renderer
 * only.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class CharacterRenderer : CharacterBase
    {
        /// <summary>
        /// Each entry is written through .material, which in Unity gives the renderer its own
        /// material instance.
        /// </summary>
        public List<Renderer> renderers;
        public Material NormalMaterial;
        public Material InvincibleMaterial;

        [System.NonSerialized]
        public bool selected = false;
        [System.NonSerialized]
        public bool hurted = false;

        [SerializeField]
        Transform Shadow;

        /// <summary>
        /// Seconds since the last SetHurt while the flash is showing.
        /// </summary>
        float hurtLightTimer = 0;
        public float HightlightMul = 2;
        public float HurtLightTime = 0.2f;

        public float SelectOutLineWidth = 0.005f;

        void Awake()
        {
        }

        // Use this for initialization
        void Start()
        {
            // Players get a fully transparent outline colour, so any width set by selection shows
            // nothing.
            if (characterHealth.RoleType == RoleType.Player)
            {
                CloseOutLine();
            }
            // Every character starts with outline width 0.
            SetSelectedMaterial(false);
        }

        public void SetNormalMaterial()
        {
            // Only the first renderer switches material; the others keep theirs.
            renderers[0].material = NormalMaterial;
        }

        public void SetInvincibleMaterial()
        {
            renderers[0].material = InvincibleMaterial;
        }

        public void SetSelectedMaterial(bool val)
        {
            if (renderers == null)
            {
                return;
            }
            selected = val;

            if(selected)
            {
                SetOutLineWidth(SelectOutLineWidth);
            }
            else
            {
                SetOutLineWidth(0);
            }
        }

        void SetOutLineWidth(float width)
        {
            for (int i = 0; i < renderers.Count; i++)
            {
                renderers[i].material.SetFloat("_Outline", width);
            }
        }

        /// <summary>
        /// 1 is normal lighting; with HightlightMul 2 the hurt flash doubles it.
        /// </summary>
        void SetLightMul(float lightMul)
        {
            for (int i = 0; i < renderers.Count; i++)
            {
                renderers[i].material.SetFloat("_LightMul", lightMul);
            }
        }

        public void ShowHurtHightLight(bool val)
        {
            if(renderers == null)
            {
                Debug.LogWarning("[Game] Character " + name + " no renderers");
                return;
            }

            if (val)
            {
                SetLightMul(HightlightMul);
            }
            else
            {
                SetLightMul(1);
            }
        }

        public void ShowShadow(bool val)
        {
            if(Shadow == null)
            {
                // Found lazily by child name and cached; if no such child exists, the call does
                // nothing.
                Shadow = transform.FindChild("Shadow");
            }
            if(Shadow == null)
            {
                return;
            }
            Shadow.gameObject.SetActive(val);
        }

        public void SetAplha(float alpha)
        {
            for (int i = 0; i < renderers.Count; i++)
            {
                    renderers[i].material.SetFloat("_Alpha", alpha);
            }
        }

        public void CloseOutLine()
        {
            Color col = Color.red;
            // Alpha 0 keeps the red colour but hides the outline; OpenOutLine restores full alpha.
            col.a = 0;
            for (int i = 0; i < renderers.Count; i++)
            {
                renderers[i].material.SetColor("_OutlineColor", col);
            }
        }

        public void OpenOutLine()
        {
            Color col = Color.red;
            for (int i = 0; i < renderers.Count; i++)
            {
                    renderers[i].material.SetColor("_OutlineColor", col);
            }
        }

        public void SetHurt()
        {
            hurted = true;
            // Calling again during a flash restarts the timer and so lengthens the flash.
            hurtLightTimer = 0;
            ShowHurtHightLight(true);
        }

        // Update is called once per frame
        void Update()
        {
            if (hurted)
            {
                hurtLightTimer += Time.deltaTime;
                // With HurtLightTime 0.2, the flash ends on the first frame after 0.2 seconds have
                // passed.
                if (hurtLightTimer > HurtLightTime)
                {
                    ShowHurtHightLight(false);
                    hurted = false;
                    hurtLightTimer = 0;
                }
            }
        }
    }
}
