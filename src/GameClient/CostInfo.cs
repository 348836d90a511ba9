/*
 * Holds one purchase request and passes it to BillingManager through Cost, keeping the callback
 * that CostSuccess or CostFail later calls with the outcome. A failure first shows a retry tip
 * dialog.
 */
using System;
using UnityEngine;

namespace GameClient
{
    /// <summary> 付费类 </summary>
    public class CostInfo : MonoBehaviour
    {
        public CostType CostType;
        public int PayCode;
        public int PayValue;

        private Action<bool> _onDone;

        public CostInfo(CostType type, int code, int value)
        {
            this.CostType = type;
            this.PayCode = code;
            // Integer division drops the remainder, so 650 is stored as 6 and any value under 100
            // becomes 0.
            this.PayValue = value/100;
        }

        public void Cost(Action<bool> onDone)
        {
            // Kept before billing starts so the result handlers can report back; a later Cost call
            // replaces it.
            _onDone = onDone;
            BillingManager.instance.DoBilling(this);
        }

        public void CostSuccess()
        {
            if(_onDone != null)
                _onDone(true);
            else
                Debug.LogError("==>CostInfo onDone is null");
        }

        public void CostFail()
        {
            UI.CommonTipDialog.TipStr = "购买失败，请重新尝试购买";
            UI.MainUIController.Instance.Show(UI.DialogType.CommonTip);
            if (_onDone != null)
                _onDone(false);
            else
                Debug.LogError("==>CostInfo onDone is null");
        }

        /// <summary>
        /// A cancel is a failure: the same tip, and false reported.
        /// </summary>
        public void CostCancel()
        {
            CostFail();
        }
    }
}
