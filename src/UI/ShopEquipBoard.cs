/*
 * Drives the equipment shop board, with tabs for heroes, main weapons, sub weapons and magic
 * props. Picking a tab through SetShopType or OnMove rebuilds the scrolling list in a coroutine
 * one frame later and then selects item 0; OnWeaponClick, reached from list clicks and from
 * left/right moves, shows the matching detail panel and a 3D preview model taken from the shared
 * cache or built once. The tab, the selected index and the item lists are shared state that
 * OnSubmit, Update and UpdateItemInfo read, and each item list stays index-aligned with the data
 * list it was built from.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using GameClient;
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace UI
{


	/// <summary>
	/// Implements the submit, cancel and move handlers, so the EventSystem sends it navigation only
	/// while it is the selected object, which Update enforces.
	/// </summary>
	public class ShopEquipBoard : MonoBehaviour, IEventSystemHandler, ISubmitHandler, ICancelHandler, IMoveHandler
	{
		/// <summary>
		/// Set in each Awake, so the last board to wake is the one that ShopEquipBoardWeaponType
		/// reads and drives.
		/// </summary>
		public static ShopEquipBoard instance;
		[HideInInspector]
		public WeaponType SelectWeaponType = WeaponType.MainWeapon;
		[HideInInspector]
		public int SelectIndex;
		public HeroDetail HeroDetail;
		public WeaponDetail WeaponDetail;
		public SubWeaponDetail SubWeaponDetail;
		public SkillWeaponDetail SkillWeaponDetail;
		public Button AddCoin,AddDiamon;
		/// <summary>
		/// Width one list item takes in the scroll content; the content width is this times the
		/// item count plus a margin.
		/// </summary>
		public float itemWidth;
		public SelectWeapon selectWeapon;

		[HideInInspector]
		public List<SelectHeroListItem> HeroListItem = new List<SelectHeroListItem>();
		[HideInInspector]
		public List<SelectWeaponListItem> WeaponListItem = new List<SelectWeaponListItem>();
		[HideInInspector]
		public List<SelectSkillWeaponListItem> SkillListItem = new List<SelectSkillWeaponListItem>();
		[HideInInspector]
		public List<SelectSkillWeaponListItem> SubweaponListItem = new List<SelectSkillWeaponListItem>();

		/// <summary>
		/// Raised with the current tab at the start of every OnWeaponClick, so also after each
		/// rebuild.
		/// </summary>
		public Action<WeaponType> OnShopTypeSelect;
		public Action<WeaponType> AddCoinClick;
		public Action<WeaponType> AddDiamondClick;


		/// <summary>
		/// Content height captured in Awake and kept on every resize.
		/// </summary>
		float Height;
		private RectTransform panel;

		/// <summary>
		/// Data lists for the four tabs, loaded in Awake and reloaded for the chosen tab on each
		/// rebuild.
		/// </summary>
		List<GameClient.HeroData> Hero;
		List<GameClient.WeaponData> MainWeapon;
		List<GameClient.SkillData> Subweapon ;
		List<GameClient.SkillData> Magicweapon ;

		/// <summary>
		/// Preview model of the current selection, always a value held in cacheGos.
		/// </summary>
		private GameObject weapon;
		/// <summary>
		/// Display models keyed by prefab name, shared across instances because the field is
		/// static. Entries are hidden and reused rather than destroyed, so each prefab is built
		/// once while the menu scene lasts.
		/// </summary>
		private static Dictionary<string, GameObject> cacheGos = new Dictionary<string, GameObject>();

		/// <summary>
		/// Takes the scroll content from selectWeapon and subscribes OnWeaponClick to item clicks,
		/// so clicks and moves go through the same selection path.
		/// </summary>
		public void Awake()
		{
			instance = this;
			panel = selectWeapon.ScrollRect.content;
			Height = panel.rect.height;
			Hero = GameClient.Client.Hero.GetHeroExceptMonster();
			MainWeapon = GameClient.Client.Weapon.GetHeroWeapons();
			Subweapon = GameClient.Client.Skill.GetHeroSubWeaponSkills();

			Debug.Log("==>subweapon count ： "+Subweapon.Count);

			Magicweapon = GameClient.Client.Skill.GetMagicPropSkills();

			selectWeapon.OnListItemClick += OnWeaponClick;
		}



		public void OnEnable()
		{
			// Reports the ArmSupply show point each time the board opens.
			Client.Spree.OnArriveShowPoint(ShowPoint.ArmSupply);

			// Set directly rather than through SetShopType, so the list is rebuilt on every open
			// even when the main weapon tab is already current, and no button sound plays.
			SelectWeaponType = WeaponType.MainWeapon;
			UpdateInfo();
		}

		void Update()
		{
			//确保按键 OK 不被 Button 组件捕获
			if(!EventSystem.current.alreadySelecting && EventSystem.current.currentSelectedGameObject != this.gameObject)
				EventSystem.current.SetSelectedGameObject(this.gameObject);

			// Gamepad button 0 equips the item, while the other confirm keys reach OnSubmit, which
			// upgrades or buys it.
			if (Input.GetKeyDown(KeyCode.JoystickButton0))
			{
				if (SelectWeaponType == WeaponType.MainWeapon )
				{
					WeaponDetail.OnEquipe();
				}
				else if (SelectWeaponType == WeaponType.SecondaryWeapans)
				{
					SubWeaponDetail.OnEquipe();
				}
			}
		}

		public void UpdateInfo()
		{
			// Runs the rebuild as a coroutine, so callers return before the list changes.
			StartCoroutine(UpdateShopBoardInfo());
		}

		public IEnumerator UpdateShopBoardInfo()
		{
			// Waits one frame before clearing and rebuilding the list.
			yield return 0;

			selectWeapon.RemoveAll();

			// All four item lists are cleared, not just the current tab's, so items from another
			// tab can't be indexed after the switch.
			HeroListItem.Clear();
			WeaponListItem.Clear();
			SubweaponListItem.Clear();
			SkillListItem.Clear();


			if (SelectWeaponType == WeaponType.Hero)
			{
				Hero = GameClient.Client.Hero.GetHeroExceptMonster();
				// Example: 6 heroes with itemWidth 150 give a content width of 6 × 150 + 80 = 980;
				// the two skill tabs add 50 instead of 80.
				panel.sizeDelta = new Vector2(Hero.Count * itemWidth+80, Height);
				for (int i = 0; i < Hero.Count; i++)
				{
				    var item = selectWeapon.AddListItem(Hero[i],i);
                    // The cast gives null if selectWeapon returns another item type; the list
                    // still keeps position i either way.
                    HeroListItem.Add(item as SelectHeroListItem);
				}
			}
			else if (SelectWeaponType == WeaponType.MainWeapon)
			{
				MainWeapon = GameClient.Client.Weapon.GetHeroWeapons();
				panel.sizeDelta = new Vector2(MainWeapon.Count * itemWidth+80, Height);
				for (int i = 0; i < MainWeapon.Count; i++)
				{
				    var item = selectWeapon.AddListItem(MainWeapon[i],i);
                    WeaponListItem.Add(item as SelectWeaponListItem);
				}
			}
			else if (SelectWeaponType == WeaponType.SecondaryWeapans)
			{
				Subweapon = GameClient.Client.Skill.GetHeroSubWeaponSkills();
				panel.sizeDelta = new Vector2(Subweapon.Count * itemWidth+50, Height);
				for (int i = 0; i < Subweapon.Count; i++)
				{
				    var item = selectWeapon.AddListItem(Subweapon[i],i);
                    SubweaponListItem.Add(item as SelectSkillWeaponListItem);
				}
			}
			else if (SelectWeaponType == WeaponType.Implement)
			{
				panel.sizeDelta = new Vector2(Magicweapon.Count * itemWidth+50, Height);
				Magicweapon = GameClient.Client.Skill.GetMagicPropSkills();
				for (int i = 0; i < Magicweapon.Count; i++)
				{
				    var item = selectWeapon.AddListItem(Magicweapon[i],i);
                    SkillListItem.Add(item as SelectSkillWeaponListItem);
				}
			}


			// Every rebuild selects the first item, so the rebuild expects the tab to have at
			// least one entry for OnWeaponClick to index.
			SelectIndex = 0;
			OnWeaponClick(0);
		}

		/// <summary>
		/// Shows the item at index in the current tab, and index must be valid for that tab's data
		/// list. Each branch shows one detail panel and hides the other three, hides every cached
		/// model, takes or builds the model for the item's Prefab, refreshes all list items and
		/// hands the model to the background display.
		/// </summary>
		public void OnWeaponClick(int index)
		{
			if (OnShopTypeSelect!=null)
			{
				OnShopTypeSelect(SelectWeaponType);
			}
			SelectIndex = index;
			// Models of the menu scene left behind are destroyed with it: they are made again.
			foreach (string key in cacheGos.Keys.Where(k => cacheGos[k] == null).ToList())
				cacheGos.Remove(key);
			if (SelectWeaponType == WeaponType.Hero)
			{
				HeroDetail.gameObject.SetActive(true);
				WeaponDetail.gameObject.SetActive(false);
				SubWeaponDetail.gameObject.SetActive(false);
				SkillWeaponDetail.gameObject.SetActive(false);

				var data = Hero[index];
				HeroDetail.UpdateInfo(data);
				{
					// Runs after the pruning above, so no destroyed entry is touched here.
					foreach (var key in cacheGos.Keys)
					{
						cacheGos[key].gameObject.SetActive(false);
					}
					// Models are keyed by Prefab, so two items that share a Prefab also share one
					// model.
					if (cacheGos.ContainsKey(data.Prefab))
					{
						weapon = cacheGos[data.Prefab];
					}
					else
					{
						weapon = CharacterUtility.GetHeroNPC(data);
						cacheGos.Add(data.Prefab, weapon);
					}
				}
				{
					// On each selection the hero preview is armed with the main hero's weapons and
					// switched to slot 0, whichever hero is shown.
					var characterWeapon = weapon.GetComponent<CharacterWeapon>();
                    Debug.Log(Client.Player.MainHeroInfo.Weapons.Count);
                    Debug.Log(Client.Player.MainHeroInfo.Weapons[0].Data.ID);
                    characterWeapon.InitWeaponWithWeaponInfo(Client.Player.MainHeroInfo.Weapons);
					characterWeapon.UseWeapon(0);
				}

				// Refreshes every item, not only the chosen one, so all of them match the current
				// data.
				for (int i = 0; i < HeroListItem.Count; i++)
				{
					HeroListItem[i].UpdateHeroInfo(Hero[i]);
				}

				BackgroundRoot.instance.mainWeaponShow.Show(weapon);

			}
			else if (SelectWeaponType == WeaponType.MainWeapon)
			{
				HeroDetail.gameObject.SetActive(false);
				WeaponDetail.gameObject.SetActive(true);
				SubWeaponDetail.gameObject.SetActive(false);
				SkillWeaponDetail.gameObject.SetActive(false);

				var data = MainWeapon[index];
				WeaponDetail.UpdateInfo(data);

				{
					foreach (var key in cacheGos.Keys)
					{
						cacheGos[key].gameObject.SetActive(false);
					}
					if (cacheGos.ContainsKey(data.Prefab))
					{
						weapon = cacheGos[data.Prefab];
					}
					else
					{
						weapon = CharacterUtility.GetMainWeapon(data.Prefab);
						// The rotation is added only when the model is first built, so a cached
						// model never gets a second RotateLoop; here it goes on the child that
						// holds the MeshRenderer.
						var modelObj = weapon.GetComponentInChildren<MeshRenderer>().gameObject;
                        var rot = modelObj.AddComponent<Game.RotateLoop>();
                        rot.Speed = new Vector3(0, 30, 0);
						cacheGos.Add(data.Prefab, weapon);
					}
				}

				for (int i = 0; i < WeaponListItem.Count; i++)
				{
					WeaponListItem[i].UpdateWeaponInfo(MainWeapon[i]);
				}

				BackgroundRoot.instance.mainWeaponShow.Show(weapon);

			}
			else if (SelectWeaponType == WeaponType.SecondaryWeapans)
			{

				HeroDetail.gameObject.SetActive(false);
				WeaponDetail.gameObject.SetActive(false);
				SubWeaponDetail.gameObject.SetActive(true);
				SkillWeaponDetail.gameObject.SetActive(false);

				var data = Subweapon[index];
				SubWeaponDetail.UpdateInfo(data);

				{
					foreach (var key in cacheGos.Keys)
					{
						cacheGos[key].gameObject.SetActive(false);
					}
					if (cacheGos.ContainsKey(data.Prefab))
					{
						weapon = cacheGos[data.Prefab];
					}
					else
					{
						weapon = CharacterUtility.GetDisplaySubWeapon(data.DisplayModel);
                        // Unlike the other tabs, the rotation goes on the root object, and the
                        // model is built from DisplayModel but cached under Prefab.
                        var rot = weapon.AddComponent<Game.RotateLoop>();
                        rot.Speed = new Vector3(0, 30, 0);
						cacheGos.Add(data.Prefab, weapon);
					}
				}

				for (int i = 0; i < SubweaponListItem.Count; i++)
				{
					SubweaponListItem[i].UpdateWeaponInfo(Subweapon[i]);
				}

				BackgroundRoot.instance.mainWeaponShow.Show(weapon);

				// Applied after Show on every selection, including cached models, so the model
				// takes its configured pose.
				var displayConfig = weapon.GetComponent<DisplayConfig>();
				weapon.transform.localPosition = displayConfig.DisplayPos;
				weapon.transform.localEulerAngles = displayConfig.DisplayRot;
			}
			else if (SelectWeaponType == WeaponType.Implement)
			{
				HeroDetail.gameObject.SetActive(false);
				WeaponDetail.gameObject.SetActive(false);
				SubWeaponDetail.gameObject.SetActive(false);
				SkillWeaponDetail.gameObject.SetActive(true);

				var data = Magicweapon[index];
				SkillWeaponDetail.UpdateInfo(data);

				{
					foreach (var key in cacheGos.Keys)
					{
						cacheGos[key].gameObject.SetActive(false);
					}
					if (cacheGos.ContainsKey(data.Prefab))
					{
						weapon = cacheGos[data.Prefab];
					}
					else
					{
						weapon = CharacterUtility.GetDisplayMagicWeapon(data.DisplayModel);
						// Any Renderer type is accepted here, not only a MeshRenderer.
						var modelObj = weapon.GetComponentInChildren<Renderer>().gameObject;
                        var rot = modelObj.AddComponent<Game.RotateLoop>();
                        rot.Speed = new Vector3(0, 30, 0);
						cacheGos.Add(data.Prefab, weapon);
					}
				}

				for (int i = 0; i < SkillListItem.Count; i++)
				{
					SkillListItem[i].UpdateWeaponInfo(Magicweapon[i]);
				}

				BackgroundRoot.instance.mainWeaponShow.Show(weapon);

			}
		}

        /// <summary>
        /// Refreshes the labels of the current tab's items from the data lists of the last rebuild,
        /// without rebuilding the list or changing the selection.
        /// </summary>
        public void UpdateItemInfo()
        {
            if (SelectWeaponType == WeaponType.Hero)
            {
                for (int i = 0; i < HeroListItem.Count; i++)
                {
                    HeroListItem[i].UpdateHeroInfo(Hero[i]);
                }
            }
            else if (SelectWeaponType == WeaponType.MainWeapon)
            {
                for (int i = 0; i < WeaponListItem.Count; i++)
                {
                    WeaponListItem[i].UpdateWeaponInfo(MainWeapon[i]);
                }
            }
            else if (SelectWeaponType == WeaponType.SecondaryWeapans)
            {
                for (int i = 0; i < SubweaponListItem.Count; i++)
                {
                    SubweaponListItem[i].UpdateWeaponInfo(Subweapon[i]);
                }
            }
            else if (SelectWeaponType == WeaponType.Implement)
            {
                for (int i = 0; i < SkillListItem.Count; i++)
                {
                    SkillListItem[i].UpdateWeaponInfo(Magicweapon[i]);
                }
            }
        }

		/// <summary>
		/// Raises AddCoinClick with the current tab, then plays the sound and opens the coin
		/// purchase menu.
		/// </summary>
		public void OnAddCoin()
		{
			if (AddCoinClick!=null)
			{
				AddCoinClick(SelectWeaponType);
			}
			AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
            MainUIController.Instance.Show(MenuType.PayCoin);
		}

		/// <summary>
		/// Same order as OnAddCoin, but for diamonds.
		/// </summary>
		public void OnAddDiamon()
		{
            if (AddDiamondClick != null)
            {
                AddDiamondClick(SelectWeaponType);
            }
			AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
            MainUIController.Instance.Show(MenuType.PayDemoind);
		}

		/// <summary>
		/// Resets to the main weapon tab with item 0 selected, so the next open starts there, and
		/// hides the preview models. The detail panels are not refreshed: they are inactive now.
		/// </summary>
		public void OnDisable()
		{
			SelectWeaponType = WeaponType.MainWeapon;
			SelectIndex = 0;
			foreach (GameObject go in cacheGos.Values)
				if (go != null)
					go.SetActive(false);
			// The guide and the account board are optional; each is touched only when its static
			// instance exists.
			if (ShopBoardUseGuide.Ins != null)
			{
				ShopBoardUseGuide.Ins.DisableAll();
			}
		    if (SurviveAccountBoard.Ins != null)
			  SurviveAccountBoard.Ins.IsAccount = false;
		}

		#region 监听按键
		/// <summary>
		/// Up and down change the tab; left and right move the selection within it and wrap at both
		/// ends.
		/// </summary>
		public void OnMove(AxisEventData eventData)
		{
			// Up and down step through enum values 0 to 2 and wrap: from 0, Up gives 2 and Down
			// gives 1; from 2, Down gives 0.
			int type = (int) SelectWeaponType;
            if (eventData.moveDir == MoveDirection.Down)
            {
                //下一个
                type = (type + 1)%3;
				SetShopType((WeaponType)type);

            }
            else if(eventData.moveDir == MoveDirection.Up)
		    {
                type = type - 1;
			    if (type < 0)
				  type = 2;
				SetShopType((WeaponType)type);
		    }

			// Example with 4 items: Left at index 0 gives 3, and Right at index 3 gives 0.
			int index = SelectIndex;
			int panelLength = 0;
			if (eventData.moveDir == MoveDirection.Left)
			{
				if (SelectWeaponType == WeaponType.MainWeapon)
				{
					panelLength = WeaponListItem.Count;
				}
				else if (SelectWeaponType == WeaponType.SecondaryWeapans)
				{
					panelLength = SubweaponListItem.Count;
				}
				else if (SelectWeaponType == WeaponType.Implement)
				{
					panelLength = SkillListItem.Count;
				}
				else if (SelectWeaponType == WeaponType.Hero)
				{
					panelLength = HeroListItem.Count;
				}
				index = index - 1;
				if (index < 0)
				{
					index = panelLength - 1;
				}
			}
			else if (eventData.moveDir == MoveDirection.Right)
			{
				if (SelectWeaponType == WeaponType.MainWeapon)
				{
					panelLength = WeaponListItem.Count;
				}
				else if (SelectWeaponType == WeaponType.SecondaryWeapans)
				{
					panelLength = SubweaponListItem.Count;
				}
				else if (SelectWeaponType == WeaponType.Implement)
				{
					panelLength = SkillListItem.Count;
				}
				else if (SelectWeaponType == WeaponType.Hero)
				{
					panelLength = HeroListItem.Count;
				}
				index = (index + 1);
				if (index >= panelLength)
				{
					index = 0;
				}
			}

			if (eventData.moveDir == MoveDirection.Left || eventData.moveDir == MoveDirection.Right)
			{
				OnWeaponClick(index);
				// The scroll position is index over count: index 3 of 4 gives 0.75, and index 0
				// gives 0.
				selectWeapon.SetHorizontalValue(index / (float)panelLength);
			}

		}

		/// <summary>
		/// Cancel does nothing here; leaving the board goes through Back.
		/// </summary>
		public void OnCancel(BaseEventData eventData)
		{
		}
		#endregion
		/// <summary>
		/// During a game session, and unless a payment menu is current, it fades, updates the
		/// current mode's hero equipment at once and leaves after BackDelay; otherwise it just goes
		/// back one menu.
		/// </summary>
		public void Back()
		{
            if (GameManager.Ins != null && MainUIController.Instance.CurrentMenuType != MenuType.PayCoin && MainUIController.Instance.CurrentMenuType != MenuType.PayDemoind)
            {
				StartCoroutine(BackDelay(0.5f));
				if (Client.Game.Mode == GameMode.Level)
			      GameManager.Ins.GetGameMode<GameLevelMode>().UpdateHeroEuqipment();
                else if (Client.Game.Mode == GameMode.Survival)
                  GameManager.Ins.GetGameMode<Games.GameSurvivalMode>().UpdateHeroEuqipment();
				  
            }
			else
			{
				MainUIController.Instance.MenuBackButton();
			}
		}

		/// <summary>
		/// Resumes the game and goes back only after the delay, so the black screen shows first.
		/// </summary>
		IEnumerator BackDelay(float delay)
		{
			MainUIController.Instance.ShowBlackScreen(1);
			yield return new WaitForSeconds(delay);
			GameManager.Ins.ResumeGame();
			MainUIController.Instance.MenuBackButton();
		}

		//改变选择器装备类型
		public void SetShopType(WeaponType type)
		{
			// The sound plays on every call, but the rebuild runs only when the tab changes, so
			// choosing the current tab keeps the selection.
			AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
			if (SelectWeaponType != type)
			{
				SelectWeaponType = type;
				UpdateInfo();
			}
		}



		/// <summary>
		/// The confirm action upgrades main weapons and buys everything else; a hero only while it
		/// is not unlocked. In the two weapon tabs gamepad button 0 is left to Update's equip.
		/// </summary>
		public void OnSubmit(BaseEventData eventData)
		{
			if (Input.GetKeyDown(KeyCode.JoystickButton0) && (SelectWeaponType == WeaponType.MainWeapon || SelectWeaponType == WeaponType.SecondaryWeapans))
			{
				return;
			}
			if (SelectWeaponType == WeaponType.MainWeapon)
			{
				WeaponDetail.OnUpgrade();
			}
			else if (SelectWeaponType == WeaponType.SecondaryWeapans)
			{
				SubWeaponDetail.OnBuy();
			}
			else if (SelectWeaponType == WeaponType.Hero)
			{
				// Reads the hero list from the last rebuild; a hero that is already unlocked is
				// not bought again.
				if (!Client.Hero.CheckHeroUnlock(Hero[SelectIndex]))
					HeroDetail.OnBuy();
			}
			else
			{
				SkillWeaponDetail.OnBuy();
			}
		}
	}

}
