/*
 * Fills the end-of-chapter panel each time it is enabled. The chapter name and the player's coin
 * and diamond totals are written at once; then the UpdateInfo coroutine counts the play time up
 * field by field, seconds, then minutes, then hours, then the death count, one value per frame
 * with half-second pauses between. At the end it sets ShowCoin, which hands the collected-coin
 * figure over to Update to ease toward the total, and OnDisable clears that flag again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ChapterOverBoard : MonoBehaviour
    {
        public Text Chapter;
        public Text Name;
        public Text Coin;
        public Text Diamond;
        public Text UseTime;
        public Text DeadTime;
        public Text CoinAmount;

        /// <summary>
        /// Delay in seconds before the counting starts.
        /// </summary>
        public float WaitTime;


        private float Second;
        private float Minute;
        private float Hour;
        private bool ShowCoin;
        private float CoinNum;


        public void Awake()
        {
            ShowCoin = false;
        }
        public void OnEnable()
        {
            var mapdata = GameClient.Client.Game.MapData;

            Chapter.text = mapdata.Chapter;
            Name.text = mapdata.Name;
            Coin.text = GameClient.Client.Player.Coin.ToString();
            Diamond.text = GameClient.Client.Player.Diamond.ToString(); ;
            CoinAmount.text = "0";
            CoinNum = 0f;
            //玩耍时间
            Second = GameClient.Client.Player.PlayTime % 60;
            // With an integer PlayTime of 3725 seconds this gives Second 5, Minute 2 and Hour 1.
            Minute = GameClient.Client.Player.PlayTime % 3600 / 60;
            Hour = GameClient.Client.Player.PlayTime / 3600;
            UseTime.text = "0：0：0";
            DeadTime.text = "0次";
            CoinAmount.text = "0";
            // Each enable starts a fresh counting coroutine.
            StartCoroutine(UpdateInfo());

        }
        public void Update()
        {

            if (ShowCoin)
            {
                // Mathf.Lerp clamps its factor, so each frame closes about 5*deltaTime of the
                // remaining gap, or all of it on a long frame. Targeting CoinGot + 1 lets the
                // truncated display reach CoinGot: with CoinGot 10 the label shows 10 once CoinNum
                // passes 10, even though CoinNum only approaches 11.
                CoinNum = Mathf.Lerp(CoinNum, GameClient.Client.Player.CoinGot + 1, 5f * Time.deltaTime);
                CoinAmount.text = ((int)CoinNum).ToString();
            }

        }

        public IEnumerator UpdateInfo()
        {
            yield return new WaitForSeconds(WaitTime);
            // Shows 0 up to the whole seconds of Second, one value per frame; a fractional Second
            // stops at its integer part.
            for (int i = 0; i <= Second; i++)
            {
                yield return new WaitForEndOfFrame();
                if (i < 10)
                {
                    UseTime.text = "0：0：0" + i;
                }
                else
                {
                    UseTime.text = "0：0：" + i;
                }
            }
            yield return new WaitForSeconds(0.5f);
            for (int i = 0; i <= Minute; i++)
            {

                yield return new WaitForEndOfFrame();
                if (i < 10)
                {
                    UseTime.text = "0：0" + i + "：" + Second;
                }
                else
                {
                    UseTime.text = "0：" + i + "：" + Second;
                }

            }
            yield return new WaitForSeconds(0.5f);
            // The hour pass writes the complete time and pads each field below 10 with a zero, so
            // i = 1, Minute 2 and Second 5 give "01：02：05".
            for (int i = 0; i <= Hour; i++)
            {

                yield return new WaitForEndOfFrame();
                if (i < 10)
                {
                    if (Minute < 10)
                    {
                        if (Second < 10)
                        {
                            UseTime.text = "0" + i + "：0" + Minute + "：0" + Second;
                        }
                        else
                            UseTime.text = "0" + i + "：0" + Minute + "：" + Second;

                    }
                    else
                    {
                        if (Second < 10)
                        {
                            UseTime.text = "0" + i + "：" + Minute + "：0" + Second;
                        }
                        else
                            UseTime.text = "0" + i + "：" + Minute + "：" + Second;
                    }
                }
                else
                {
                    if (Minute < 10)
                    {
                        if (Second < 10)
                        {
                            UseTime.text = "" + i + "：0" + Minute + "：0" + Second;
                        }
                        else
                            UseTime.text = "" + i + "：0" + Minute + "：" + Second;

                    }
                    else
                    {
                        if (Second < 10)
                        {
                            UseTime.text = "" + i + "：" + Minute + "：0" + Second;
                        }
                        else
                            UseTime.text = "" + i + "：" + Minute + "：" + Second;
                    }
                }



            }

            yield return new WaitForSeconds(0.5f);
            // Counts from 0 up to DeadTimes inclusive, one value per frame.
            for (int i = 0; i <= GameClient.Client.Player.DeadTimes; i++)
            {
                yield return new WaitForEndOfFrame();
                DeadTime.text = i + "次";
            }

            yield return new WaitForSeconds(0.5f);
            // The coin animation in Update begins only after all the counters have finished.
            ShowCoin = true;

        }
        public void OnDisable()
        {
            // Together with OnEnable resetting CoinNum, this makes the coin figure stay idle on a
            // re-enable until the new coroutine reaches its end.
            ShowCoin = false;
        }




    }
}
