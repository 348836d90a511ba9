/*
 * Shows the survival result screen. On enable it fills the time, wave and record text from UIInfo
 * and the map info. UpdateInfo then counts up normal kills, elite kills, boss kills and coins in
 * turn, with pauses between stages. Update keeps the board selected, animates the large counters
 * toward their targets and opens the shop on joystick button 0. Submit restarts the same survival
 * map, and cancel closes the game and exits.
 */
using System.Collections;
using DG.Tweening;
using GameClient;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UI
{
    public class SurviveAccountBoard : MonoBehaviour, IEventSystemHandler, ISubmitHandler, ICancelHandler
    {
        public static SurviveAccountBoard Ins;
        public Image Record; //显示最高记录提示
        public Text BestRecord;

        public Text Time;
        public Text Score;
        public Text CommonEnemy;
        public Text SpecialEnemy;
        public Text HitBoss;
        public Text Exp;
        public Text Coin;
        public float waitForSeconds;

        private float MaxSurvivalWave;   //最大生存击杀攻城史尔波数
        private float SurvivalWaveCount;//生存击杀攻城史尔波数
        [System.NonSerialized]
        public bool IsAccount; //是否进行结算

        private bool ShowCoin;
        private float CoinNum;  //显示掉落的奖励
        private float AccountCoinAmount; //结算掉落的奖励

        private bool ShowCommonEnemy;
        private float CommonEnemys;
        private float AccountCommonEnemys;

        public void Awake()
        {
            Ins = this;
            IsAccount = true;
            ShowCoin = false;
            ShowCommonEnemy = false;
        }

        public void OnEnable()
        {
            MaxSurvivalWave = ((SurvivalInfo)Client.Game.MapInfo).MaxSurvivalWave;
            // The stored wave count is reduced by one before display, so a value of 6 shows five
            // waves completed.
            SurvivalWaveCount = UIInfo.SurvivalWaveCount - 1;
            Record.transform.localScale = Vector3.zero;
            ShowCoin = false;
            ShowCommonEnemy = false;
            if (IsAccount)
            {
                // SurvivalTime must contain a colon or str[1] is out of range; for example "03:25"
                // gives minutes 03 and seconds 25.
                var str = UIInfo.SurvivalTime.Split(':');
                Time.text = str[0] + "分" + str[1] + "秒";
                BestRecord.text = MaxSurvivalWave + "波";
                Score.text = "完成" + SurvivalWaveCount + "波！";
                CommonEnemy.text = "0";
                SpecialEnemy.text = "0";
                HitBoss.text = "0";
                Coin.text = "0";
                CoinNum = 0;
                CommonEnemys = 0;
                // Coins come from the kill counts: 20 normal, 3 elite and 1 boss give 20 + 30 +
                // 100 = 150.
                AccountCoinAmount = AccountCoin(Client.Game.Info.NormalMonsterKillCount, Client.Game.Info.EliteMonsterKillCount, Client.Game.Info.BossKillCount);
                AccountCommonEnemys = Client.Game.Info.NormalMonsterKillCount;
                StartCoroutine(UpdateInfo());
            }
        }

        public void Update()
        {
            if (!EventSystem.current.alreadySelecting && EventSystem.current.currentSelectedGameObject != gameObject)
            {
                EventSystem.current.SetSelectedGameObject(gameObject);
            }
            if (ShowCoin)
            {
                // Lerping toward the target plus one makes the value pass the target in finite
                // time, so the truncated display reaches the exact total, for example 150 while
                // heading to 151.
                CoinNum = Mathf.Lerp(CoinNum, AccountCoinAmount + 1, UnityEngine.Time.deltaTime * 5);
                Coin.text = ((int)CoinNum).ToString();
            }
            if (ShowCommonEnemy)
            {
                CommonEnemys = Mathf.Lerp(CommonEnemys, AccountCommonEnemys + 1, 5 * UnityEngine.Time.deltaTime);
                CommonEnemy.text = ((int)CommonEnemys).ToString();
            }
            // Joystick button 0 jumps straight to the shop; OnSubmit leaves it to this.
            if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                UIManager.Show(MenuType.Shop);
            }
        }

        public IEnumerator UpdateInfo()
        {
            yield return new WaitForSeconds(waitForSeconds);
            //结算小兵
            if (AccountCommonEnemys < 30)
            {
                // Fewer than 30 normal kills count up one per frame from 0 up to and including the
                // total. Thirty or more switch to the lerp in Update, so large totals do not step
                // one frame per kill.
                for (int i = 0; i <= AccountCommonEnemys; i++)
                {
                    yield return new WaitForEndOfFrame();
                    CommonEnemy.text = i.ToString();
                }
            }
            else
            {
                ShowCommonEnemy = true;
            }

            yield return new WaitForSeconds(0.5f);
            //结算精英怪
            for (int i = 0; i <= Client.Game.Info.EliteMonsterKillCount; i++)
            {
                yield return new WaitForEndOfFrame();
                SpecialEnemy.text = i.ToString();
            }

            yield return new WaitForSeconds(0.5f);
            //结算BOSS
            for (int i = 0; i <= Client.Game.Info.BossKillCount; i++)
            {
                yield return new WaitForEndOfFrame();
                HitBoss.text = i.ToString();
            }

            yield return new WaitForSeconds(0.5f);
            //显示金币
            ShowCoin = true;

            yield return new WaitForSeconds(0.5f);
            // The record badge, whose scale OnEnable set to zero, grows to full size over 0.5 s
            // only when the completed waves exceed the stored maximum.
            if (SurvivalWaveCount > MaxSurvivalWave)
            {
                yield return new WaitForSeconds(0.0001f);
                Record.transform.rectTransform().DOScale(Vector3.one, 0.5f).SetEase(Ease.Linear);
            }
        }

        public int AccountCoin(int normalEnmey, int SpecialEnemy, int Boss)
        {
            return normalEnmey + 10 * SpecialEnemy + 100 * Boss;
        }


        public void OnDisable()
        {
            IsAccount = true;
        }

        public void OnSubmit(BaseEventData eventData)
        {

            // Restarting happens only in survival mode.
            if (Client.Game.Mode == GameMode.Survival && !Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                Client.Game.CloseGame();
                // Rebuilds the game from the stored map data: map ID 1001 uses survival config
                // 9001 and any other ID uses 9021. StartGame runs before the scene is entered.
                Client.Game.MapData = UIInfo.SurviveMapdata;
                if (UIInfo.SurviveMapdata.ID == 1001)
                {
                    Client.Game.MapInfo = new SurvivalInfo(Client.Survival[9001]);
                }
                else
                {
                    Client.Game.MapInfo = new SurvivalInfo(Client.Survival[9021]);
                }
                Client.Game.MapInfo.StartGame();
                MainUIController.Instance.EnterGameScene();
            }
        }

        public void OnCancel(BaseEventData eventData)
        {
            // Cancel closes the game in any mode before returning to the menu.
            Client.Game.CloseGame();
            MainUIController.Instance.ExitGame(UIBackType.Back, null);
        }
    }
}
