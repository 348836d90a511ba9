/*
 * Lets the player spin the hero lineup by dragging. A pointer press on this object, reported
 * through EventTriggerListener, enables dragging; Update then turns BackgroundRoot's characterPos
 * according to how far the mouse has moved horizontally since it was pressed, and a pointer
 * release stops it. ShowSingleHero builds the lineup once from GetAllHeros(false), placing each
 * model 4 units apart under characterPos, and on later calls just reactivates the cached models.
 */
using Game;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 拖动模型传感器
    /// </summary>
    public class CharacterRotate : MonoBehaviour
    {
        Vector3 iniRotation;
        float iniRotateX;
        float iRotateY;

        float currentSpeed;

        bool isPress;

        /// <summary>
        /// Keyed by each hero's Prefab, so keys must be unique; Dictionary.Add throws on a
        /// duplicate.
        /// </summary>
        private Dictionary<string, GameObject> showHeros = new Dictionary<string, GameObject>();

        GameObject iCharacterUIShow;

        void OnEnable()
        {
        }

        void OnDisable()
        {
        }

        bool canDrag;

        void Start()
        {
            canDrag = false;
            iniRotation = BackgroundRoot.instance.characterShow.characterPos.localEulerAngles;
            EventTriggerListener.GetListener(this.gameObject).onPointerDown = OnPress;
            EventTriggerListener.GetListener(this.gameObject).onPointerUp = OnPressOut;
        }

        void Update()
        {
            if (canDrag)
            {
                if (Input.GetMouseButtonUp(0))
                    isPress = false;
                if (Input.GetMouseButtonDown(0))
                {
                    iniRotation = BackgroundRoot.instance.characterShow.characterPos.localEulerAngles;
                    iniRotateX = Input.mousePosition.x;
                    isPress = true;
                }
                if (isPress)
                {
                    // The speed depends on the distance from the press point, not on the movement
                    // since the last frame. For example, a press at x 500 with the mouse now at
                    // 400 gives 50, which turns the lineup 50 degrees per second; dragging right
                    // gives a negative turn.
                    iRotateY = (iniRotateX - Input.mousePosition.x) / 2;
                    BackgroundRoot.instance.characterShow.RotateHero(iRotateY * Time.deltaTime);
                }
            }
        }

        void OnPress(GameObject go)
        {
            // canDrag gates Update, so dragging only works after the press began on this object.
            isPress = true;
            canDrag = true;
        }

        void OnPressOut(GameObject go)
        {

            isPress = false;

            canDrag = false;
        }

        void OnClick()
        {
        }

        public void ShowSingleHero()
        {
            // The first call builds the models, and every later call only reactivates the cached
            // ones.
            if (showHeros.Count > 0)
            {
                foreach (GameObject heroGo in showHeros.Values)
                {
                    heroGo.SetActive(true);
                }
            }
            else
            {
                StartCoroutine(ShowAllHero());
            }
        }

        public void ResetHeroAngles()
        {
            foreach (GameObject heroGo in showHeros.Values)
            {
                heroGo.transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
        }

        IEnumerator ShowAllHero()
        {
            // The anchor's rotation is reset before the models are placed under it.
            BackgroundRoot.instance.characterShow.characterPos.localEulerAngles = Vector3.zero;

            // Waits one frame. If the panel was hidden in the meantime, nothing is built, and
            // because showHeros is still empty the next call tries again.
            yield return 0;
            if (!gameObject.activeInHierarchy)
            {
                yield break;
            }
            int i = 0;
            foreach (GameClient.HeroData heroData in GameClient.Client.Hero.GetAllHeros(false))
            {
                iCharacterUIShow = CharacterUtility.GetHeroNPC(heroData);
                showHeros.Add(heroData.Prefab, iCharacterUIShow);
                iCharacterUIShow.transform.parent = BackgroundRoot.instance.characterShow.characterPos.transform;
                iCharacterUIShow.transform.localRotation = Quaternion.Euler(0, 180, 0);
                // Hero i sits at local x = -4i, so the positions are 0, -4, -8 and so on.
                iCharacterUIShow.transform.localPosition = (Vector3.left * i) * 4;
                i++;
            }
            BackgroundRoot.instance.characterShow.IniCameraPos();
        }
    }
}
