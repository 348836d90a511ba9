using UnityEngine;

namespace GameClient
{
	/// <summary>
	/// Reset.
	/// Provide a method allow account reset.
	/// Will reset account.
	/// </summary>
	public class GMReset
    {
        protected GUIWindow Window = new GUIWindow("重置", 250, 300);

        public GMReset()
        {
        }


        private void WinFunc()
        {
            GUILayout.Space(10);
            // Resets at once with no confirmation, and Client.Reset also saves, so the reset
            // persists.
            if (GUILayout.Button("重置账号"))
            {
					Client.ResetData();
            }
            if (GUILayout.Button("关闭"))
            {
			ClientGUI.Ins.CloseWindow (this);
            }
        }
    }
}
