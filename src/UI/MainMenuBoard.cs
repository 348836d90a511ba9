/*
 * Fills the main-menu player panel with the player's name, level and experience progress. Each
 * enable starts a coroutine that waits 0.1 seconds before reading Client data. It then sets the
 * name, and UpdateLevel sets the level text and the fill bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GameClient;
namespace UI
{
    public class MainMenuBoard : MonoBehaviour
    {
        public static MainMenuBoard Ins;

        public Image HeroIcon;

        public Image LvPro;

        public Text Name;

        public Text Lv;

        public Vector3 CharacterCameraPosition;

        private HeroInfo mainHeroInfo;

        private GameObject mainhero;

        void Awake()
        {
            Ins = this;
        }

        void OnEnable()
        {
            StartCoroutine(UpdateMainMenuBoard());
        }

        IEnumerator UpdateMainMenuBoard()
        {
            yield return new WaitForSeconds(0.1f);
            Name.text = Client.ModPlayer.name;
            UpdateLevel();
        }

        public void UpdateLevel()
        {
            Lv.text = Client.Player.Level.ToString();
            int Level = Client.Player.Level;
            // The fill is current Exp divided by the next level's Exp entry. For example, Exp 50
            // with a next-level Exp of 200 gives 0.25. The float cast keeps the division
            // fractional.
            LvPro.fillAmount = (float)Client.Player.Exp / Client.PlayerLevel[Level+1].Exp;
        }

        void OnDisable()
        {

        }

        /// <summary>
        /// Sets only the level text and leaves the fill bar as it is.
        /// </summary>
        public void UpdateLevelEditor()
        {
            Lv.text = Client.Player.Level.ToString();
        }

    }
}
