/*
 * Runs the shop's guided tutorial. It listens to events from the shop board and the three detail
 * panels. On each event it reads the player's saved step counters, shows or hides highlights
 * through ShopBoardUseGuide.Ins, then writes the next step back and saves the client. Five
 * dictionaries map step codes to guide methods, and each method takes a bool meaning show or hide.
 * The main-weapon path hands off to the sub-weapon path on equip or upgrade, and the sub-weapon
 * path hands off to the skill path after a buy or equip.
 */
using UnityEngine;
using System.Collections;
using GameClient;
using System.Collections.Generic;
using System;

namespace UI
{
public class ShopTutorial : MonoBehaviour {

    /// <summary>
    /// Maps step codes to guide actions for the main-weapon path of an owned weapon; the codes
    /// match the values stored in Client.Player.MainWeaponStep.
    /// </summary>
    Dictionary<int, Action<bool>> MainWeaponStepsDic = new Dictionary<int, Action<bool>>();
    /// <summary>
    /// Buy path for a locked main weapon, keyed by the values stored in
    /// Client.Player.MainWeaponBuyStep.
    /// </summary>
    Dictionary<int, Action<bool>> MainWeaponBuyStepDic = new Dictionary<int, Action<bool>>();

    Dictionary<int, Action<bool>> SubWeaponStepsDic = new Dictionary<int, Action<bool>>();
    /// <summary>
    /// Single equip hint for sub-weapons, tracked on its own in Client.Player.SubWeaponEquipStep.
    /// </summary>
    Dictionary<int, Action<bool>> SubWeaponEquipStep = new Dictionary<int, Action<bool>>();
    Dictionary<int, Action<bool>> SkillWeaponStepsDic = new Dictionary<int, Action<bool>>();

    /// <summary>
    /// Seconds a timed hint stays visible before a coroutine hides it; ShowMainSlide uses a fixed
    /// 2.5 seconds instead.
    /// </summary>
    public float WaitTime;

    public ShopEquipBoard ShopBoard;
    public WeaponDetail WeaponDetailBoard;
    public SubWeaponDetail SubWeaponDetailBoard;
    public SkillWeaponDetail SkillWeaponDetial;

    /// <summary>
    /// Last item reported by the panels' selection events. The later click handlers read it, so a
    /// selection must arrive before its buy, equip or upgrade event.
    /// </summary>
    WeaponData weaponData;
    SkillData subWeaponData;

	public void Awake()
	{
        // Subscribes only while at least one of the three step counters is below its threshold;
        // otherwise no handler is hooked and only OnDisable still runs.
        if(Client.Player.MainWeaponStep<1007||Client.Player.SubWeaponStep<2007 ||Client.Player.SkillWeaponStep<3002)
        {
            ShopBoard.AddCoinClick += OnAddCoinClick;
            ShopBoard.AddDiamondClick += OnAddDiamondClick;
            ShopBoard.OnShopTypeSelect += OnShopTypeSelected;

            WeaponDetailBoard.OnWeaponSelected += OnWeaponItemSelected;
            SubWeaponDetailBoard.OnSubWeaponSelected += OnSubWeaponItemSelected;


            WeaponDetailBoard.OnBuyCallBack += OnWeaponBuyClick;
            WeaponDetailBoard.OnEquipeCallBack += OnWeaponEquipClick;
            WeaponDetailBoard.OnUpgradeClick += OnWeaponUpgradeClick;


            SkillWeaponDetial.OnBuyClick += OnSkillBuyClick;
            SkillWeaponDetial.OnEquipeBtnClick += OnSkillEquipeClick;
            SkillWeaponDetial.OnSkillSelected += OnSkillItemSelected;
            SkillWeaponDetial.OnSkillBuy += OnSkillItemBuy;
            SkillWeaponDetial.OnSkillEquip += OnSkillItemEquip;

            SubWeaponDetailBoard.OnEuqipeCallBack += OnSubWeapnonEquipeClick;
            SubWeaponDetailBoard.OnBuyCallBack += OnSubWeapinBuyClick;
            HelpRootController.Ins.InitHelp(HelpType.ShopUseGuide);
            // The handlers index these dictionaries directly, so they depend on the guide instance
            // existing at this point.
            if (ShopBoardUseGuide.Ins != null)
            {
                MainWeaponStepsDic.Add(1001, ShopBoardUseGuide.Ins.ShowMainSelecWeaponType);
                MainWeaponStepsDic.Add(1002, ShopBoardUseGuide.Ins.showSlide);
                MainWeaponStepsDic.Add(1003, ShopBoardUseGuide.Ins.ShowMainUpgrage);
                MainWeaponStepsDic.Add(1004, ShopBoardUseGuide.Ins.ShowMainEquip);
                MainWeaponStepsDic.Add(1005, ShopBoardUseGuide.Ins.ShowMainCoin);

                SubWeaponStepsDic.Add(2001, ShopBoardUseGuide.Ins.ShowSubSelectWeaponType);
                SubWeaponStepsDic.Add(2002, ShopBoardUseGuide.Ins.ShowSubweaponSlide);
                SubWeaponStepsDic.Add(2003, ShopBoardUseGuide.Ins.ShowSubBuyOrEquip);
                SubWeaponStepsDic.Add(2004, ShopBoardUseGuide.Ins.ShowSubNumber);
                SubWeaponStepsDic.Add(2005, ShopBoardUseGuide.Ins.ShowAddCoin);

                SkillWeaponStepsDic.Add(3001, ShopBoardUseGuide.Ins.ShowSkillSelectWeaponType);
                SkillWeaponStepsDic.Add(3002, ShopBoardUseGuide.Ins.ShowSkillBuy);
                SkillWeaponStepsDic.Add(3003, ShopBoardUseGuide.Ins.ShowSkillEquip);

                MainWeaponBuyStepDic.Add(4001, ShopBoardUseGuide.Ins.ShowMainBuy);
                // Same guide call as step 1004, so the buy path ends on the equip hint.
                MainWeaponBuyStepDic.Add(4002, ShopBoardUseGuide.Ins.ShowMainEquip);
                MainWeaponBuyStepDic.Add(4003, ShopBoardUseGuide.Ins.ShowMainCoin);

                SubWeaponEquipStep.Add(5001, ShopBoardUseGuide.Ins.ShowSubEquip);

                
            }
        }
	   
	}

    /// <summary>
    /// Switching the shop tab hides every guide element.
    /// </summary>
    void OnShopTypeSelected(WeaponType type)
    {
        ShopBoardUseGuide.Ins.DisableAll();
    }

    /// <summary>
    /// Step 0 means the main path hasn't started: the type hint is shown, then an owned weapon
    /// moves to upgrade step 1003 and a locked one to buy step 4001, and the slide hint plays.
    /// Later steps only re-show the hint that matches the saved step.
    /// </summary>
    void OnWeaponItemSelected(WeaponData data)
    {       
        weaponData = data;
        int step = Client.Player.MainWeaponStep;
        // Clears earlier highlights first, so only the hint chosen below stays visible.
        ShopBoardUseGuide.Ins.ClearAll();
        if (step == 0)
        {            
            MainWeaponStepsDic[1001](true);           
            if (weaponData.MyWeaponInfo.Unlocked)
            {
                MainWeaponStepsDic[1003](true);
                Client.Player.MainWeaponStep = 1003;
                Client.Save(false);
            }
            else
            {
                MainWeaponBuyStepDic[4001](true);
                Client.Player.MainWeaponBuyStep=4001;
                Client.Save(false);
            }
            StartCoroutine(ShowMainSlide());
        }
        else
        {
            if (weaponData.MyWeaponInfo.Unlocked==true)
            {
                // At 1003 the upgrade hint is re-shown on each selection of an owned weapon until
                // OnWeaponUpgradeClick moves the step on.
                if(step==1003)
                {
                    MainWeaponStepsDic[1003](true);
                }
                else if(step==1004)
                {
                    // At 1004 the equip hint appears only for an owned weapon that isn't equipped
                    // yet.
                    if(weaponData.MyWeaponInfo.Equiped==false)
                    {
                        MainWeaponStepsDic[1004](true);
                        Client.Player.MainWeaponStep = 1004;
                        Client.Save(false);
                    }
                }
            }
            else
            {
                int buystep = Client.Player.MainWeaponBuyStep;
                // A locked weapon starts or repeats the buy hint while the buy step is 0 or 4001.
                if(buystep==0|| buystep == 4001)
                {
                        MainWeaponBuyStepDic[4001](true);
						Client.Player.MainWeaponBuyStep=4001;
                        Client.Save(false);
                }
                else if(buystep==4002)
                {
                    if(weaponData.MyWeaponInfo.Unlocked==true&&weaponData.MyWeaponInfo.Equiped==true)
                    {
                        MainWeaponBuyStepDic[4002](true);
						Client.Player.MainWeaponBuyStep=4002;
                        Client.Save(false);
                    }
                }
            }
        }     
    }

    /// <summary>
    /// Shows the slide hint for a fixed 2.5 seconds, independent of WaitTime.
    /// </summary>
    public IEnumerator ShowMainSlide()
    {
        MainWeaponStepsDic[1002](true);
        yield return new WaitForSeconds(2.5f);
        MainWeaponStepsDic[1002](false);
    }

    /// <summary>
    /// Only hides the slide hint after WaitTime; it shows nothing itself.
    /// </summary>
    public IEnumerator ShowBuyOrUpgrade()
    {
        yield return new WaitForSeconds(WaitTime);
        MainWeaponStepsDic[1002](false);
    }

    /// <summary>
    /// Follows the main-weapon logic for sub-weapons, which are stocked by count. At step 0 it
    /// shows the type hint and, while the stock is below MaxCount, the buy-or-equip hint, saving
    /// 2003; an empty stock also gets the count hint 2004. A stock above zero leads to the equip
    /// hint instead.
    /// </summary>
    void OnSubWeaponItemSelected(SkillData data)
    {
        subWeaponData = data;
        int step = Client.Player.SubWeaponStep;
        ShopBoardUseGuide.Ins.ClearAll();
        if (step==0)
        {
            SubWeaponStepsDic[2001](true);
            if(subWeaponData.MySkillInfo.Number<subWeaponData.MaxCount)
            {
                SubWeaponStepsDic[2003](true);
                Client.Player.SubWeaponStep = 2003;
                Client.Save(false);
                if(subWeaponData.MySkillInfo.number<=0)
                {
                    SubWeaponStepsDic[2004](true);
                }
            }
        }     
        else
        {
            if(subWeaponData.MySkillInfo.number<=0)
            {
                if(step==2003)
                {
                    if(subWeaponData.MySkillInfo.Number<subWeaponData.MaxCount)
                    {
                        SubWeaponStepsDic[2003](true);
                        Client.Player.SubWeaponStep = 2003;
                        Client.Save(false);
                        if(subWeaponData.MySkillInfo.number<=0)
                        {
                            SubWeaponStepsDic[2004](true);
                        }
                    }
                }
            }
            else
            {
                // The equip hint is offered only for an unequipped item while the hero holds fewer
                // than three sub-weapon skills, the same cap SubWeaponDetail.OnEquipe enforces.
                // For example, two equipped gives a count of 2 and the hint shows, while three
                // blocks it.
                int equipStep = Client.Player.SubWeaponEquipStep;
                if (equipStep == 0|| equipStep==5001)
                {
                    var tempSkills = Client.Player.MainHeroInfo.Skills;
                    // FindAll returns a new filtered list, so reassigning the local leaves the
                    // hero's skill list untouched.
                    tempSkills = tempSkills.FindAll(t => t.Data.Type == SkillType.HeroSubWeapon);
                    int count = tempSkills.Count;
                    if (!subWeaponData.MySkillInfo.Equiped && count<3)
                    {
                            SubWeaponEquipStep[5001](true);
							Client.Player.SubWeaponEquipStep = 5001;
                            Client.Save(false);
                    }              
                }

            }
        }    
    }

    /// <summary>
    /// Shows the sub-weapon slide hint after WaitTime and chains ShowNumberOrBuy, which hides it
    /// one WaitTime later.
    /// </summary>
    public IEnumerator ShowSubWeaponSlide()
    {
        yield return new WaitForSeconds(WaitTime);
        SubWeaponStepsDic[2002](true);
        StartCoroutine(ShowNumberOrBuy());
    }

    public IEnumerator ShowNumberOrBuy()
    {
        yield return new WaitForSeconds(WaitTime);
        SubWeaponStepsDic[2002](false);
    }
    
    /// <summary>
    /// SkillWeaponDetail.UpdateInfo(SkillData) raises this before the panel refreshes; only step 0
    /// shows the skill type and buy hints.
    /// </summary>
    void OnSkillItemSelected(SkillData data)
    {
        int step = Client.Player.SkillWeaponStep;
        if (step == 0)
        {         
            SkillWeaponStepsDic[3001](true);                        
            SkillWeaponStepsDic[3002](true);
        }
    }
    
    /// <summary>
    /// SkillWeaponDetail raises this after a purchase and also whenever it refreshes an unlocked
    /// skill. So just viewing an owned skill at step 0 moves the skill path to the equip hint 3003.
    /// </summary>
    void OnSkillItemBuy(SkillData data)
    {
        int step = Client.Player.SkillWeaponStep;
        if(step==0||step==3003)
        {
            SkillWeaponStepsDic[3001](false);
            SkillWeaponStepsDic[3002](false);
            SkillWeaponStepsDic[3003](true);

            Client.Player.SkillWeaponStep = 3003;
            Client.Save(false);
        }
    }

    /// <summary>
    /// Raised only when a skill is equipped, not unequipped; at 3003 it hides the hint and saves
    /// 3004.
    /// </summary>
    void OnSkillItemEquip(SkillData data)
    {
        int step = Client.Player.SkillWeaponStep;
        if (step == 3003)
        {
            SkillWeaponStepsDic[3003](false);
            

            Client.Player.SkillWeaponStep = 3004;
            Client.Save(false);
        }
    }

    void OnWeaponUpgradeClick(bool IsSuccess, WeaponData data)
    {
        weaponData = data;
        Debug.Log("[OnWeaponUpgradeClick]" + ShopBoardUseGuide.Ins.MainWeapon.Upgrade.activeSelf);
        // Acts only while the guide's upgrade highlight is visible, so upgrades outside the
        // tutorial leave the steps alone.
        if (ShopBoardUseGuide.Ins.MainWeapon.Upgrade.activeSelf)
        {
            Debug.Log("[UI Here is Inited]");
            ShopBoardUseGuide.Ins.ClearAll();
            // The step is set to 1004 first. On failure, ShowWeaponCoin runs synchronously up to
            // its first yield and sets the step back to 1003. A failed upgrade therefore ends at
            // 1003, with the coin hint shown for WaitTime.
            Client.Player.MainWeaponStep = 1004;
            Client.Save(false);
            if (IsSuccess == false)
            {
                StartCoroutine(ShowWeaponCoin());                
            }
            else
            {
                // On success, an already equipped weapon skips the equip hint and starts the
                // sub-weapon path if that path is still at 0.
                if(weaponData.MyWeaponInfo.Equiped)
                {
                    if(Client.Player.SubWeaponStep == 0)
                    {
						SubWeaponStepsDic[2001](true);
                    }
                }
                else
                {
					 MainWeaponStepsDic[1004](true);
                }

            }
        }
    }

    public IEnumerator ShowWeaponCoin()
    {
        MainWeaponStepsDic[1005](true);
        Client.Player.MainWeaponStep = 1003;
        Client.Save(false);
        yield return new WaitForSeconds(WaitTime);
        MainWeaponStepsDic[1005](false);
    }

    void OnWeaponBuyClick(bool IsSuccess)
    {

        // Gated on the buy highlight. Success moves the buy path to the equip hint 4002; failure
        // shows the coin hint and resets to 4001 through ShowWeaponBuy.
        if (ShopBoardUseGuide.Ins.MainWeapon.Buy.activeSelf)
        {
            ShopBoardUseGuide.Ins.ClearAll();
            if(IsSuccess==false)
            {
                StartCoroutine(ShowWeaponBuy());
            }
            else
            {
				MainWeaponBuyStepDic[4002](true);
				Client.Player.MainWeaponBuyStep=4002;
                Client.Save(false);
            }
        }
    }

    public IEnumerator ShowWeaponBuy()
    {
        MainWeaponBuyStepDic[4003](true);
        Client.Player.MainWeaponBuyStep = 4001;
        Client.Save(false);
        yield return new WaitForSeconds(WaitTime);
        MainWeaponBuyStepDic[4003](false);
    }

    void OnWeaponEquipClick()
    {
        // Equipping through the tutorial sets the main step to 1005 and, if the sub-weapon path is
        // still at 0, starts it with its type hint.
        if(ShopBoardUseGuide.Ins.MainWeapon.Equip.activeSelf)
        {
            ShopBoardUseGuide.Ins.ClearAll();
            Client.Player.MainWeaponStep = 1005;
            Client.Save(false);
            if(Client.Player.SubWeaponStep==0)
            {
                SubWeaponStepsDic[2001](true);
            }
        }
    }

    /// <summary>
    /// SubWeaponDetail.OnBuy raises this after every buy attempt, including one at the stock cap;
    /// the first three sub-weapon hints are hidden before branching.
    /// </summary>
    void OnSubWeapinBuyClick(bool IsBuySuccess)
    {
        if (ShopBoardUseGuide.Ins.Subweapon.BuyOrEquip.activeSelf)
        {
            SubWeaponStepsDic[2001](false);
            SubWeaponStepsDic[2003](false);
            SubWeaponStepsDic[2004](false);
            var tempSkills = Client.Player.MainHeroInfo.Skills;
            tempSkills = tempSkills.FindAll(t => t.Data.Type == SkillType.HeroSubWeapon);
            int count = tempSkills.Count;
            // A successful buy saves 2006. It then offers the equip hint, or, for an equipped item
            // or a full loadout, starts the skill path by saving 3002.
            if (IsBuySuccess)
            {
                Client.Player.SubWeaponStep = 2006;
                Client.Save(false);
                if (subWeaponData.MySkillInfo.Equiped == false && count<3)
                {
                    int equipSubWeapon = Client.Player.SubWeaponEquipStep;
                    if (equipSubWeapon == 0|| equipSubWeapon==5001)
                    {
                            SubWeaponEquipStep[5001](true);
                            Client.Player.SubWeaponEquipStep = 5001;
                            Client.Save(false);
                    }
                }
                else
                {                   
                    if(Client.Player.SkillWeaponStep==0||Client.Player.SkillWeaponStep==3001)
                    {
                        SkillWeaponStepsDic[3001](true);
                        Client.Player.SkillWeaponStep = 3002;
                        Client.Save(false);
                    }
                }
            }
            else
            {
                // On failure the coin hint appears only while the stock is below MaxCount, so an
                // attempt at the cap shows nothing. The step drops back to 2003, so the buy hint
                // returns on the next selection.
                if(subWeaponData.MySkillInfo.number < subWeaponData.MaxCount)
                {
                    SubWeaponStepsDic[2005](true);
                    StartCoroutine(RemoveSubWeaponCoin());
                    Client.Player.SubWeaponStep = 2003;
                    Client.Save(false);
                }
            }
        }
    }

        public IEnumerator RemoveSubWeaponCoin() {
            yield return new WaitForSeconds(WaitTime);
            SubWeaponStepsDic[2005](false);
        }

        /// <summary>
        /// SubWeaponDetail.OnEquipe raises this before equip state changes. While the equip hint is
        /// up, it closes the sub-weapon path at 5002 and shows the skill type hint and the back
        /// hint.
        /// </summary>
        void OnSubWeapnonEquipeClick()
        {
            if (ShopBoardUseGuide.Ins.Subweapon.Equip.activeSelf) {
            ShopBoardUseGuide.Ins.ClearAll();
            SubWeaponStepsDic[2005](false);
            SkillWeaponStepsDic[3001](true);
            StartCoroutine(ShowBack());
            Client.Player.SubWeaponEquipStep = 5002;
            Client.Save(false);            
        }
    }

        public IEnumerator ShowBack()
        {
        ShopBoardUseGuide.Ins.ShowBack(true);
        yield return new WaitForSeconds(WaitTime);
        ShopBoardUseGuide.Ins.ShowBack(false);
    }


        void OnSkillBuyClick()
        {

        }
        void OnSkillEquipeClick()
        {

        }

        /// <summary>
        /// Tapping add-coin while the coin hint is visible hides it; the step counters don't
        /// change.
        /// </summary>
        public void OnAddCoinClick(WeaponType selectWeapon)
        {
            if (selectWeapon == WeaponType.MainWeapon)
            {
                if(ShopBoardUseGuide.Ins.MainWeapon.Coin.activeSelf)
                {
                    MainWeaponStepsDic[1005](false);
                    Client.Save(false);
                }
            }
            else if (selectWeapon == WeaponType.SecondaryWeapans)
            {
                if(ShopBoardUseGuide.Ins.Subweapon.Coin.activeSelf)
                {
                    SubWeaponStepsDic[2005](false);
                    Client.Save(false);
                }
            }
            else if (selectWeapon == WeaponType.Implement)
            {

            }
        }

        public void OnAddDiamondClick(WeaponType selectWeapon)
        {
            if (selectWeapon == WeaponType.MainWeapon)
            {

            }
            else if (selectWeapon == WeaponType.SecondaryWeapans)
            {

            }
            else if (selectWeapon == WeaponType.Implement)
            {

            }
        }

        /// <summary>
        /// Hides any guide elements left on screen when the shop closes, even if Awake skipped the
        /// tutorial, then closes the background camera.
        /// </summary>
        public void OnDisable()
        {
            if(ShopBoardUseGuide.Ins!=null)
            {
                ShopBoardUseGuide.Ins.DisableAll();
            }
            BackgroundRoot.instance.CloseCamera();
        }
}
}
