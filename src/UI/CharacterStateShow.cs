/*
 * Feeds a RawImage with the live view of one of the BackgroundRoot show cameras, chosen by type.
 * On enable it creates a render texture sized to the image, points the camera at it and turns the
 * camera on; on disable it turns the camera off and destroys that texture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class CharacterStateShow : MonoBehaviour
    {
        public RawImage showUITexture;
        public CameraType type;

        RenderTexture Texture;

        bool isInited;

        Camera camera;


        void OnEnable()
        {

            // A new render texture is made on every enable, sized from sizeDelta truncated to
            // integers; the disable destroys it.
            Texture = CreateTexture(Convert.ToInt32(showUITexture.rectTransform.sizeDelta.x), Convert.ToInt32(showUITexture.rectTransform.sizeDelta.y));
            // A type that matches none of the three values leaves camera as it was from an earlier
            // enable.
            if (type == CameraType.characterCamera)
            {
                camera = BackgroundRoot.instance.characterShow.characterCamera;
            }
            else if (type == CameraType.weaponCamera)
            {
                camera = BackgroundRoot.instance.weaponShow.weaponCamera;
            }

            if (type == CameraType.mainWeaponCamera)
            {
                camera = BackgroundRoot.instance.mainWeaponShow.weaponCamera;
            }

            camera.targetTexture = Texture;
            showUITexture.texture = Texture;
            camera.gameObject.SetActive(true);
            isInited = true;
            if (isInited)
            {
                camera.targetTexture = Texture;
                showUITexture.texture = Texture;
                camera.gameObject.SetActive(true);
            }
        }

        void OnDisable()
        {
            camera.gameObject.SetActive(false);
            Destroy(Texture);
        }

        /// <summary>
        /// 创建一个RenderTexture
        /// </summary>
        RenderTexture CreateTexture(int width, int height)
        {
            // Uses ARGB32 where the platform supports it and BGRA32 otherwise; the texture gets a
            // 32-bit depth buffer.
            RenderTextureFormat rtFormat = RenderTextureFormat.ARGB32;
            if (!SystemInfo.SupportsRenderTextureFormat(rtFormat))
            {
                rtFormat = RenderTextureFormat.BGRA32;
            }
            return new RenderTexture(width, height, 32, rtFormat);
        }
    }
}
