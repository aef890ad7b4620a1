/*
 * Drives a menu screen for equipping, buying and stocking weapons and consumables. Start seeds
 * default saved data on first run, builds one grid tile per owned weapon through AddActiveWeapon
 * and hides owned weapons from the shop list. Shop buttons first fill the detail panel through
 * GetWeaponDetail, GetWeaponAmmount, GetCurrecyType and the slider setters, and BuyWeapon then
 * reads that panel back to charge the right currency and add a tile. Currency balances live in
 * PlayerPrefs under "Gold" and "Money", while item counts, the owned weapon list and the equipped
 * slots go through SaveGame. Consumable purchases take two steps: a Buy method stores price and
 * type in static fields, and ConfirmPurchaseItem spends them.
 */
using System.Collections.Generic;
using BayatGames.SaveGamePro;
using UnityEngine;
using UnityEngine.UI;

public class EquipWeaponManager : MonoBehaviour
{
    /// <summary>
    /// Parallel to WeaponNames: index j pairs a sprite with its display name, and an owned weapon
    /// is found by matching its name against the sprite's name.
    /// </summary>
    public Sprite[] WeaponImages;
    public string[] WeaponNames;

    /// <summary>
    /// Any weapon tile click in TaskOnClick switches all of these on; nothing in this class
    /// switches them off.
    /// </summary>
    public GameObject[] HighligterBorder;
    public GameObject gridThatStoresTheItems;
    public GameObject itemPrefab;
    /// <summary>
    /// TaskOnClick shows the one object whose name equals the clicked weapon's name and hides every
    /// other.
    /// </summary>
    public GameObject[] WeaponNameList;

    public List<string>  AllPrimaryWeaponNameList;
    /// <summary>
    /// Only names in this list can be put into the equipped slots by TaskOnClick.
    /// </summary>
    public List<string>  AllSecondayWeaponNameList;

    public Image PrimaryWeaponImage;
    public Image SecondaryWeaponImage;

    public Text PrimaryWeaponText;
    public Text SecondaryWeaponText;

    public GameObject GunDetailPanel;

    public GameObject EqupWeaponPanel;
    public GameObject LocalizationPanel;
    public GameObject GameStartPanel;
    public GameObject TopPanel;
    public Image GunImage;
    public Image CurrencyTypeImage;
    public Text GunNameText;
    public Text WeaponAmountText;
    public Slider DamgeSlider;
    public Slider FireRateSlider;
    public Slider AttackRangeSlider;
    public Slider ZoomRangeSlider;
    public Slider ClipSizeSlider;
    public AudioClip ButtonClickSound;
    public AudioSource ButtonClickAudioSource;
    /// <summary>
    /// Shop entries, matched by GameObject name: a name must equal an owned weapon name to be
    /// hidden at start, or the text in GunNameText to be bought.
    /// </summary>
    public List<GameObject>  AllBuyWeaponList;
    public Text GoldText;
    public Text MoneyText;
    /// <summary>
    /// Static, so it lasts for the session across instances but is not saved; 0 means the next
    /// equip click fills the primary slot, 1 the secondary.
    /// </summary>
    static int NumberOFEqipWeaponAdded;
    /// <summary>
    /// Filled by AddActiveWeapon with each tile's renamed sign image, and matched by name in
    /// TaskOnClick.
    /// </summary>
    private List<Image> WeaponActiveListSign = new List<Image>();
    /// <summary>
    /// Working copy of owned weapon names; the full list is saved under the "WeaponList.txt" key,
    /// while this copy may hold only the newest weapon or be empty between calls.
    /// </summary>
    private List<string>  ListOFExistingWeapon = new List<string>();
    private List<string>  ListOFNewWeapon = new List<string>();
    public Text MediKitText;
    public Text PainkillerText;
    public Text ArmorText;
    public Text GrenadeText;
    public GameObject ConfimationDialog;
    /// <summary>
    /// Price and item key set by the Buy methods and read by ConfirmPurchaseItem, so one of those
    /// methods must run before the dialog is confirmed.
    /// </summary>
    static int purchaseItemAmount;
    static string  purchaseItemType;
    public GameObject GameTitleText;
    void Start()
    {

        // Seeds starting counts (1 medikit, 4 painkillers, 1 armor, 4 grenades) only when the keys
        // are absent; both branches then show the saved counts.
        if (!SaveGame.Exists("Medikit") && !SaveGame.Exists("Painkiller") && !SaveGame.Exists("Armor") && !SaveGame.Exists("Armor"))
        {
            SaveGame.Save<int>("Medikit",1);
            SaveGame.Save<int>("Painkiller",4);
            SaveGame.Save<int>("Armor",1);
            SaveGame.Save<int>("Grenade", 4);


            MediKitText.text = SaveGame.Load<int>("Medikit").ToString();
            PainkillerText.text = SaveGame.Load<int>("Painkiller").ToString();
            ArmorText.text = SaveGame.Load<int>("Armor").ToString();
            GrenadeText.text = SaveGame.Load<int>("Grenade").ToString();
        }
        else
        {
            MediKitText.text= SaveGame.Load<int>("Medikit").ToString();
            PainkillerText.text = SaveGame.Load<int>("Painkiller").ToString();
            ArmorText.text = SaveGame.Load<int>("Armor").ToString();
            GrenadeText.text = SaveGame.Load<int>("Grenade").ToString();
        }


        // The "WeaponBuy" flag marks that the owned list was already seeded; without it the three
        // starter weapons are saved before the tiles are built.
        if (SaveGame.Exists("WeaponBuy"))
        {

            print("true");
            ListOFExistingWeapon = SaveGame.Load<List<string>>("WeaponList.txt");
            AddActiveWeapon();
        }
        else
        {
           
            ListOFExistingWeapon.Add("M1911");
            ListOFExistingWeapon.Add("MP5");
            ListOFExistingWeapon.Add("AK 47");
            SaveGame.Save<List<string>>("WeaponList.txt",ListOFExistingWeapon);
            SaveGame.Save<bool>("WeaponBuy",true);

            AddActiveWeapon();
        }
         // Runs after the tiles are built, so the shop hides every owned weapon, starters
         // included.
         RemoveBuyWeaponFromAllWeaponList();
    }

    /// <summary>
    /// Reloads the full saved owned list, hides each shop object whose name appears in it, then
    /// empties the working copy; the saved list is left as it was.
    /// </summary>
    void RemoveBuyWeaponFromAllWeaponList()
    {
        ListOFExistingWeapon = SaveGame.Load<List<string>>("WeaponList.txt");
        for (int i = 0; i < AllBuyWeaponList.Count; i++)
        {
            for (int j = 0; j < ListOFExistingWeapon.Count; j++)
            {
                if ((AllBuyWeaponList[i].name) == ListOFExistingWeapon[j])
                {
                    AllBuyWeaponList[i].SetActive(false);
                    // One match is enough to hide the object.
                    break;

                }
            }

        }
        ListOFExistingWeapon.Clear();
    }

	//choose weapon button
    public void EquipWeapon()
    {
        // Opens the equip screen: hides the start, localization and top panels, refreshes the
        // consumable counters from SaveGame and restores each equipped slot only if that slot was
        // saved before.
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        EqupWeaponPanel.SetActive(true);
        GameStartPanel.SetActive(false);
        LocalizationPanel.SetActive(false);
        TopPanel.SetActive(false);
        MediKitText.text = SaveGame.Load<int>("Medikit").ToString();
        PainkillerText.text = SaveGame.Load<int>("Painkiller").ToString();
        ArmorText.text = SaveGame.Load<int>("Armor").ToString();
        GrenadeText.text = SaveGame.Load<int>("Grenade").ToString();

        if (SaveGame.Exists("SecondayWeaponSprite"))
        {
             SecondaryWeaponImage.sprite = SaveGame.Load<Sprite>("SecondayWeaponSprite");
            SecondaryWeaponText.text = SaveGame.Load<string>("SecondayWeaponName");
        }

         if (SaveGame.Exists("PrimaryWeaponSprite"))
        {

            PrimaryWeaponImage.sprite = SaveGame.Load<Sprite>("PrimaryWeaponSprite");
            PrimaryWeaponText.text = SaveGame.Load<string>("PrimaryWeaponName");
        }

        GameTitleText.SetActive(false);
    }





    //buy a weapon
    public void BuyWeapon()
    {

        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        PurchasWeapon();
        GameTitleText.SetActive(false);

    }



    /// <summary>
    /// Picks the balance by the sprite name set through GetCurrecyType: "GoldSymboll" charges Gold
    /// and "DollorSymboll" charges Money; any other sprite makes the click do nothing.
    /// </summary>
    void PurchasWeapon()
    {


        //if the currency type is golde:
        if (CurrencyTypeImage.sprite.name=="GoldSymboll")
        {
            SortWeaponList("Gold",GoldText);


        }

        //if the currency type is money:
        else if (CurrencyTypeImage.sprite.name== "DollorSymboll")
        {

            SortWeaponList("Money",MoneyText);

        }


    }





    /// <summary>
    /// Charges for the weapon named in GunNameText at the price in WeaponAmountText, then hides its
    /// shop entry, records it as owned and adds its tile.
    /// </summary>
    void SortWeaponList(string currenyType,Text textType)
    {
        GameObject gunObjToDestroy = null;

        string weaponAmountStr = string.Empty;

        if(currenyType=="Money")
        {

            // Money prices carry a separator; removing the last comma turns "2,500" into "2500" so
            // int.Parse accepts it. Gold prices are parsed exactly as shown.
            weaponAmountStr = WeaponAmountText.text.Remove(WeaponAmountText.text.LastIndexOf(","), 1);
        }
        else if(currenyType == "Gold")
        {
            weaponAmountStr = WeaponAmountText.text;

        }

         // PlayerPrefs.GetInt returns 0 for a missing key, so an unset balance buys nothing.
         int currentSavedCurenceyAmount = PlayerPrefs.GetInt(currenyType);

         int weaponPrice =int.Parse(weaponAmountStr);

         // The balance must be strictly greater than the price: with 1000 and a price of 1000
         // nothing happens, while with 1200 the balance becomes 200.
         if (currentSavedCurenceyAmount>weaponPrice)
         {



                 //get the right gun game object
                 foreach (var gunObj in AllBuyWeaponList)
                 {

                    // GunNameText must name an entry here; it comes from the sprite name set in
                    // GetWeaponDetail, and if several entries share the name the last one wins.
                    if (gunObj.name == GunNameText.text)
                    {
                        gunObjToDestroy = gunObj;

                    }

                 }



                print("Weapon Name "+gunObjToDestroy);
                //hide the gun game object
                gunObjToDestroy.SetActive(false);


                //close the gun detail panel
                GunDetailPanel.SetActive(false);

                //sort the raminign currency amount
                int remainingCurrency = currentSavedCurenceyAmount - weaponPrice;


                 //save the remaining currency amount
                 PlayerPrefs.SetInt(currenyType, remainingCurrency);

                //change the ui text
                textType.text = remainingCurrency.ToString();

                //remove bought wepon from all weapon list
                AllBuyWeaponList.Remove(gunObjToDestroy);

                //change the existing weapon list
                ListOFExistingWeapon = SaveGame.Load<List<string>>("WeaponList.txt");
                // The full owned list, with the new name appended, is written back before the
                // working list is narrowed.
                ListOFExistingWeapon.Add(GunNameText.text);
                SaveGame.Save<List<string>>("WeaponList.txt", ListOFExistingWeapon);
                ListOFNewWeapon.Clear();
                ListOFExistingWeapon.Clear();
                ListOFNewWeapon.Add(GunNameText.text);


                // Narrows the working list to just the new weapon so AddActiveWeapon adds one tile
                // instead of repeating the existing ones; both fields now refer to the same list
                // object.
                ListOFExistingWeapon = ListOFNewWeapon;

                AddActiveWeapon();





        }


    }

    /// <summary>
    /// Creates one itemPrefab tile under the grid for each name in ListOFExistingWeapon. For each
    /// child CanvasRenderer it finds the WeaponImages index whose sprite name equals the owned name
    /// and fills the child by its name: GunImage gets the sprite, WeaponName gets the display text,
    /// WeaponButton is renamed and wired to TaskOnClick, and WeaponEquiped is renamed with a "Sign"
    /// suffix and registered. A name with no matching sprite still yields a tile, left unfilled.
    /// </summary>
    void AddActiveWeapon()
    {
        for (int i = 0; i<ListOFExistingWeapon.Count; i++)
        {
            //Add the item into the grid
            GameObject newItem = Instantiate(itemPrefab);

            //get the components in the new item
            CanvasRenderer[] componentsColection = newItem.GetComponentsInChildren<CanvasRenderer>();

            //loop over the components
            foreach (CanvasRenderer component in componentsColection)
            {

                for (int j = 0 ; j<WeaponImages.Length; j++)
                {
                    if (ListOFExistingWeapon[i]==WeaponImages[j].name)
                    {
                        // The tile's name becomes the sprite name plus "Panel", for example
                        // "MP5Panel".
                        newItem.name = (WeaponImages[j].name )+ "Panel";

                        if (component.name == "GunImage")
                        {
                            print("Error");
                            component.GetComponent<Image>().sprite = WeaponImages[j];
                    

                            print("Error1");
                        }

                        if (component.name == "WeaponName")
                        {

                            component.GetComponent<Text>().text = WeaponNames[j];
                        }

                        if (component.name == "WeaponButton")
                        {

                            // The rename happens before the listener is added, so on each click
                            // the lambda reads this display name and passes it as both the button
                            // name and the weapon name.
                            component.name = WeaponNames[j];

                            

                            Button tempButton = component.GetComponent<Button>();


                            // Copied into a local so the lambda captures this sprite rather than
                            // the loop index j.
                            Sprite weaponSprit = WeaponImages[j];




                            tempButton.onClick.AddListener(() => TaskOnClick(component.name, component.name, weaponSprit));





                        }
                        
                        if (component.name == "WeaponEquiped")
                        {
                        
                            component.name = WeaponNames[j] + "Sign";
                        
                        
                        
                        

                           WeaponActiveListSign.Add(component.GetComponent<Image>());
                        
                         
                        }


                        // Stops at the first sprite match for this child.
                        break;



                    }


                }





            }


            //Move our new item to the scrolling list or grid
            newItem.transform.parent = gridThatStoresTheItems.transform;
            //By default if we dont do this:
            //we will get massive items that will make our lists impossible to see
            newItem.transform.localScale = Vector3.one;


            //set the z position to 0
            newItem.transform.localPosition = new Vector3(newItem.transform.localPosition.x, newItem.transform.localPosition.y, 0);
        
        
        
        
        
        
        }




    }

    /// <summary>
    /// Handles a tile click: shows only the matching WeaponNameList object and sign, turns on the
    /// highlight borders and, if the weapon is in AllSecondayWeaponNameList, saves it into a slot.
    /// The slots alternate through NumberOFEqipWeaponAdded: clicking A, then B, then C puts A in
    /// primary and B in secondary, and then C replaces A in primary.
    /// </summary>
    void TaskOnClick(string weaponButtonName,string weaponName,Sprite weaponSpite)
    {

        foreach (var weapon in WeaponNameList)
        {
            if (weapon.name == weaponButtonName)
            {

                weapon.SetActive(true);

            }
            else
            {

                weapon.SetActive(false);
            }
        }




        foreach (var weaponSign in WeaponActiveListSign)
        {
            // Matches the name given in AddActiveWeapon, for example "MP5Sign".
            if (weaponSign.name == weaponButtonName+"Sign")
            {

                weaponSign.GetComponent<Image>().enabled = true;

            }

            else
            {

                weaponSign.GetComponent<Image>().enabled = false;
            }


        }


        foreach (var higlighterBoder in HighligterBorder)
        {

            higlighterBoder.SetActive(true);
        }

        print(AllSecondayWeaponNameList.Contains(weaponName));

        if (AllSecondayWeaponNameList.Contains(weaponName))
        {

            if (NumberOFEqipWeaponAdded == 0)
            {
                //save the name of weapon
                SaveGame.Save("PrimaryWeaponName", weaponName);
                //save the sprite
                SaveGame.Save("PrimaryWeaponSprite", weaponSpite);

                //change ui sprite
                PrimaryWeaponImage.sprite = weaponSpite;
                //change ui name
                PrimaryWeaponText.text = weaponName;

                NumberOFEqipWeaponAdded = 1;
            }
            else if (NumberOFEqipWeaponAdded == 1)
            {
                //save the weapon name
                SaveGame.Save("SecondayWeaponName", weaponName);
                //save the sprite
                SaveGame.Save("SecondayWeaponSprite", weaponSpite);

                //change ui sprite
                SecondaryWeaponImage.sprite = weaponSpite;
                //change ui name
                SecondaryWeaponText.text = weaponName;

                NumberOFEqipWeaponAdded = 0;

            }
        }

        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);

        Debug.Log(weaponButtonName+"  "+weaponName+"  "+ weaponSpite.name);
    }

    /// <summary>
    /// Opens the confirmation dialog for a medikit priced at mediKitAmount Money; nothing is spent
    /// until ConfirmPurchaseItem runs.
    /// </summary>
    public void BuyMediKit(int mediKitAmount)
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        
        purchaseItemAmount = mediKitAmount;
        purchaseItemType = "Medikit";

        ConfimationDialog.SetActive(true);

    }

    public void BuyPainkiller(int painkillerAmount)
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        purchaseItemAmount = painkillerAmount;
        purchaseItemType = "Painkiller";
        ConfimationDialog.SetActive(true);
    }
    public void BuyArmor(int armorAmount)
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        
        purchaseItemAmount = armorAmount;
        purchaseItemType = "Armor";
        ConfimationDialog.SetActive(true);
    }
    public void BuyGrenade(int grenadeAmount)
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        purchaseItemAmount = grenadeAmount;
        purchaseItemType = "Grenade";
        ConfimationDialog.SetActive(true);
    }

    public  void CancelPurchaseItem()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        ConfimationDialog.SetActive(false);
    }

    /// <summary>
    /// Takes the stored price from the Money balance, only when the balance is strictly greater,
    /// and adds one to the saved count of the stored item. For example, Money 500 and
    /// BuyMediKit(200) leave 300 Money and one more medikit, while Money 200 changes nothing. The
    /// dialog closes either way.
    /// </summary>
    public void ConfirmPurchaseItem()
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);


        //get the remaining money
        int moneyAmount = PlayerPrefs.GetInt("Money");

        //if  money is greater then the purchase amount price 
        if(moneyAmount>purchaseItemAmount)
        {
            //deduct the amount from the remaining money 
            int remaingMoneyAmount = moneyAmount - purchaseItemAmount;
            
            //save the sortes amount
            PlayerPrefs.SetInt("Money", remaingMoneyAmount);
            
            //change the text to remaining amount
            MoneyText.text = remaingMoneyAmount.ToString();
            
          

            //get old ammont
            int oldAmount=SaveGame.Load<int>(purchaseItemType);
            // The count grows by one per purchase whatever the price; the counter text is
            // refreshed only when EquipWeapon next runs.
            int newAmount = oldAmount += 1;

            //save the new amount

            

            SaveGame.Save<int>(purchaseItemType,newAmount);
          



        }

        ConfimationDialog.SetActive(false);
    }


    /// <summary>
    /// Fills the detail panel; the sprite's name becomes GunNameText, which BuyWeapon later matches
    /// against shop object names.
    /// </summary>
    public void GetWeaponDetail(Image gunImage)
            
    {
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);

        GunDetailPanel.SetActive(true);
        GunImage.sprite = gunImage.sprite;
        GunNameText.text = gunImage.sprite.name;

    }


  




    /// <summary>
    /// Stores the price string that SortWeaponList later parses.
    /// </summary>
    public void GetWeaponAmmount(string weaponAmmount)
    {
        WeaponAmountText.text = weaponAmmount;


    }

    public void GetCurrecyType(Sprite currencyTypeImage)
    {
        CurrencyTypeImage.sprite = currencyTypeImage;

    }


    /// <summary>
    /// Each slider setter only writes the value, which Unity clamps to that slider's own minimum
    /// and maximum.
    /// </summary>
    public void  WeaponDamageDeatail(float damage)
    {
        DamgeSlider.value = damage;
    }
    public void WeaponFireRateDeatail(float fireRate)
    {
        FireRateSlider.value = fireRate;

    }
    public void WeaponAttackRanageDeatail(float attackRanage)
    {
        AttackRangeSlider.value = attackRanage;

    }
    public void WeaponZoomRanageDeatail(float zoomRanage)
    {
        ZoomRangeSlider.value = zoomRanage;

    }
    public void  WeaponClipSizeDeatail(float clipSize)
    {
        ClipSizeSlider.value = clipSize;


    }

    //main menu return button(in choose weapon scene)
    public void BackFromEquipScreen()
    {

        // Reverses the panel toggles made in EquipWeapon and shows the title again.
        ButtonClickAudioSource.PlayOneShot(ButtonClickSound);
        EqupWeaponPanel.SetActive(false);
        GameStartPanel.SetActive(true);
        LocalizationPanel.SetActive(true);
        TopPanel.SetActive(true);
        GameTitleText.SetActive(true);


    }


}
