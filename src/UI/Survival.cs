/*
 * Shows the survival map carousel. It loads the map list once, keeps the current index, and
 * refreshes the preview texture, name, description and arrow buttons one frame after each change.
 * The shown map is written to UIInfo.SurviveMapdata, which MainBoard.StartGame reads to launch
 * survival. The arrow buttons and MainButton's gamepad moves both go through GotoLeft and
 * GotoRight.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GameClient;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UI
{
    public class Survival : MonoBehaviour
    {
        public Button LeftButton;

        public Button RightButton;

        public Button mainButton;

        public Text Description;

        public RawImage show;

        public Text Chapter;

        /// <summary>
        /// Indexed by the same position as the map list, so it needs at least as many textures as
        /// there are maps.
        /// </summary>
        public List<Texture> ShowList;

        private List<MapData> Maps;

        /// <summary>
        /// Starts at 0 and is kept across enables, so reopening shows the last viewed map.
        /// </summary>
        private int CurrentMap;

        void Awake()
        {
            LeftButton.onClick.AddListener(LeftButtonClick);
            RightButton.onClick.AddListener(RightButtonClick);
            Maps = Client.Map.GetMapList();
        }


        public void OnEnable()
        {
            UpdateBoardInfo();
        }

        public void UpdateBoardInfo()
        {
            StartCoroutine(UpdateInfo());
        }

        IEnumerator UpdateInfo()
        {
            yield return 0;
            var data = Maps[CurrentMap];
            // Writing the shown map here is what lets MainBoard.StartGame start the map that is on
            // screen.
            UIInfo.SurviveMapdata = data;
            show.texture = ShowList[CurrentMap];
            Chapter.text = data.SurviveName;
            Description.text = data.SurviveDes;
            // Both arrows are shown first, and then one end's arrow is hidden. With 3 maps, index
            // 2 hides the right arrow and index 0 hides the left.
            RightButton.gameObject.SetActive(true);
            LeftButton.gameObject.SetActive(true);
            if (CurrentMap >= Maps.Count - 1)
            {
                RightButton.gameObject.SetActive(false);
            }
            else if (CurrentMap <= 0)
            {
                LeftButton.gameObject.SetActive(false);
            }

        }

        void RightButtonClick()
        {
            GotoRight();
        }

        void LeftButtonClick()
        {
            GotoLeft();
        }

        public void GotoLeft()
        {
            AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
            // The index is clamped rather than wrapped. At the first map it stays put, but the
            // sound still plays and the board still refreshes.
            if (CurrentMap > 0)
            {
                CurrentMap--;
            }

            UpdateBoardInfo();
        }

        public void GotoRight()
        {
            AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
            // Clamped at the last map in the same way: the index stays put, but the sound and the
            // refresh still happen.
            if (CurrentMap < Maps.Count - 1)
            {
                CurrentMap++;
            }

            UpdateBoardInfo();
        }

        public void ActiveButton()
        {
            // Makes mainButton the event system's first selection and selects it immediately.
            EventSystem.current.firstSelectedGameObject = mainButton.gameObject;
            mainButton.Select();
            Debug.LogError("1");
        }
    }
}
