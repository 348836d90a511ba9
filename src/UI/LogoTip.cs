using UnityEngine;
using UnityEngine.UI;


//	only use for reloading resource assets
namespace UI{
	/// <summary>
	/// Logo screen. Awake shows the logo and the white background; Start registers the preload
	/// finish callback.
	/// </summary>
	public class LogoTip : MonoBehaviour
	{
		// LOGO Tip Image
		public Image logo;
		public Image whiteBg;
		// 自动强制关闭Logo
		private bool isFinish;
		// 资源预加载完成
		private bool isLoadOver;
		private float timer;

		public LogoTip() {}

		private void Awake()
		{
			timer = 0;
			isFinish = false;
			isLoadOver = false;
			logo.enabled = true;
			whiteBg.enabled = true;
		}

		// Use this for initialization
		void Start () 
		{
			// global:: is needed so the name resolves to the Update namespace rather than this
			// class's Update method.
			global::Update.MGUpdate.PreloadManager.onFinish = LoadFinish;
		}
	
		// Update is called once per frame
		void Update () 
		{
		}
	
		private void LoadFinish()
		{
		}

		private void StartMenu()
		{
		}
	}
}
