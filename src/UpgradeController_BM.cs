/*
 * Runs a garage menu where the player steps through numbered items (1 to 15) in five categories,
 * sees each item's name, stats and price, and unlocks items with coins or a rewarded video. Lock
 * flags for the active category are loaded into the shared itemsLocksStatus array and saved back
 * through PlayerPrefManager under a per-category key. Prices are copied into priceDetailsList in
 * Awake, before Start reads them. The next and previous coroutines animate, move currentItem with
 * wrap-around and then call chooseItem, which sets the preview indices on bikeUpgradeRef and
 * refreshes the lock display. Only an unlocked selection is copied into BikeUpgrade's static
 * current values.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UpgradeController_BM : MonoBehaviour
{
    public BikeUpgrade_Menu bikeUpgradeRef;

    public UpgradePage_BikeMaster upgradePageRef;
    public StorePage_BM storePageRef;

    public GameObject NormalPage;
    public GameObject WatchvideoPage;

    public GameObject closwatchbtn;

    public Button playButton;
    public Sprite[] plyButtonsSkins;

    public Text itemPriceTxt2;

    public GameObject bikeDetails;

    public GameObject coinImg;


    [System.Serializable]
    public class TypeSkins
    {
        public Sprite[] skins;
    }

    public Image[] specsArray;
    public Sprite[] specsSkins;

    public Text _NameTxt;
    public float[] Power_num;
    public float[] Grip_num;
    public float[] Control_num;

    /// <summary>
    /// Set in Start to the last instance that started, so other code can reach this menu without a
    /// reference.
    /// </summary>
    public static UpgradeController_BM mee;

    /// <summary>
    /// Order matters: a name's position here becomes currentCategoryIndex, which selects the price
    /// row, the PlayerPrefs key and the camera target.
    /// </summary>
    private string[] selections = new string[]{"Bike", "Jersey", "Helmet", "Pants", "Pack"};
    /// <summary>
    /// Starts on "Pack", index 4, so the first lock load in Start uses the packs key.
    /// </summary>
    private string currentSelection = "Pack";
    private int currentCategoryIndex = 4;

    [HideInInspector]
    public int currentItemSelectedIndex = 0;

    public TypeSkins[] buttonSkins;

    /// <summary>
    /// One flag per item of the active category, at item number minus one: 1 means locked and 0
    /// means unlocked. It is replaced whenever the category changes.
    /// </summary>
    public static int[] itemsLocksStatus;

    public GameObject nxtBtn;
    public GameObject PrevBtn;

    private int[] values = new int[] {
		0, 3,1,2, 3
        ,3,2,3, 4,4,4
	};

    private int[] values2 = new int[] {
		3, 1,2,4, 3
        ,3,3,3 ,3,4,4
	};

    private int[] values3 = new int[] {
		1, 2,4,3, 2
        ,3,4,4,4 ,4,4
	};

    private string[] bikeNames = new string[] {
        "1. Stingray VZR", "2. Hopper 500 XT", "3. LT Bumbleray", "4. Trailblazer II", "5. Thunderstorm", "6. Hazelslash", "7. Blazebird", "8. Tornado",
		"9. Lightning Bolter", "10. Blizz Ride", "11. Thunder Rexo", "12. kinder RJ 3000", "13. Cascade LJ", "14. Britly Grom", "15. pilpit ZX"
	};

    private string[] packNames = new string[] {
        "SpeedRay Pack", "Crimson Pack", "Fire Pack", "Dynamo Pack",
		"Alpha Pack", "Riders Pack", "Millennia Pack", "Esteem Pack", "Trophy Pack", "Ultimate Pack"
	};

    /// <summary>
    /// Item n costs bikePrices[n - 1]; for example, item 3 costs 10000 and item 1 costs 0.
    /// </summary>
    private int[] bikePrices = new int[] {
        0, 5000, 10000, 20000, 30000, 50000, 75000, 85000, 105000, 120000, 145000, 155000, 170000, 185000, 200000
	};

    private int[] jerseyPrices = new int[] {
        0, 200, 400, 600, 700, 800, 900, 900, 1000, 1000
	};

    private int[] helmetPrices = new int[] {
        0, 100, 200, 250, 300,300,350,400,600,650
	};

    private int[] pantsPrices = new int[] {
        0, 100, 200, 300, 400,500,550,650,700,800
	};

    private int[] packPrices = new int[] {
        0, 5000, 10000, 20000, 30000, 50000, 75000, 85000, 105000, 120000, 145000, 155000, 170000, 185000, 200000
	};

    [System.Serializable]
    public class PricesDetals
    {
        public int[] price;
    }
    /// <summary>
    /// Row order follows selections: bike, jersey, helmet, pants, pack.
    /// </summary>
    public PricesDetals[] priceDetailsList = new PricesDetals[5];

    /// <summary>
    /// Item currently shown by the next and previous navigation, kept in 1..MaxBikes;
    /// currentItemSelectedIndex is the index the purchase code reads.
    /// </summary>
    private int currentItem;
    /// <summary>
    /// Gate that lets only one next or previous transition run at a time.
    /// </summary>
    private bool isReady = true;

    /// <summary>
    /// Read once in Start to open the watch-video page on item 2, then cleared so the next visit
    /// opens normally.
    /// </summary>
    public static bool showWatchVideoBike = false;
    /// <summary>
    /// Upper bound for navigation, for lock-array length and for the size of each price row.
    /// </summary>
    private int MaxBikes = 15;


    void Awake()
    {
        // Runs in Awake so the price rows exist before Start and chooseItem read them.
        AddPricesInfo();
    }

    void Start()
    {
        mee = this;

        updateTypeButtonSkins();

        this.Invoke("SetScrolValToStart", .5f);


        // Loads the flags before CheckPNBtnsStatus and chooseItem, because
        // checkLokStatsAndShowPrices indexes itemsLocksStatus.
        getLocksStatus();
        CheckPNBtnsStatus();


        if (showWatchVideoBike)
        {
            // currentItem is still 0 here, and CheckPNBtnsStatus has clamped it to 1, so the
            // _NextItem step lands on item 2, matching this index.
            BikeUpgrade_Menu.Instance.current_bikeMenu = currentItemSelectedIndex = 2;
            StartCoroutine(_NextItem());
            NormalPage.SetActive(false);
            WatchvideoPage.SetActive(true);

            // The close button appears only after 5 seconds on the video page.
            this.Invoke("enablecloseBtn", 5);
        }
        else
        {
            // Defaults to item 1 when no saved item exists.
            currentItem = PlayerPrefs.GetInt("BIKENUMBER", 1);
            currentItemSelectedIndex = currentItem;
            chooseItem(currentItem);
        }

        showWatchVideoBike = false;

        // Switching the flag to "Done" makes the unlock-all call happen only once.
        if (PlayerPrefs.GetString("ALLBIKESDONE", "false") == "true")
        {
            PlayerPrefs.SetString("ALLBIKESDONE", "Done");
            UpgradePage_BikeMaster.instance.UnlockBikes();
        }
    }


    private void enablecloseBtn()
    {
        closwatchbtn.SetActive(true);
    }

    public void WatchForBike()
    {

        // Nothing changes unless the ad reports success. The unlock is written under the key of
        // whichever category is active when the callback runs.
        AdManager.instance.ShowRewardVideoWithCallback((result) =>
        {
            if (result)
            {

                currentItemSelectedIndex = 2;
                // Item 2 lives at array slot 1.
                itemsLocksStatus[currentItemSelectedIndex - 1] = 0;
                PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(), itemsLocksStatus);
                checkLokStatsAndShowPrices(currentItemSelectedIndex);
                CloseWatchPage();
                AdManager.instance.ShowToast(" Congratulations Bike UNLOCKED.");
            }
        });

    }

    public void CloseWatchPage()
    {
        NormalPage.SetActive(true);
        WatchvideoPage.SetActive(false);
        closwatchbtn.SetActive(false);
    }

    void OnEnable()
    {
        // Disabling the object stops its coroutines, which could leave isReady false
        // mid-transition; resetting it here keeps navigation usable.
        isReady = true;
        StartCoroutine(_FirstNextItem());
    }

    void SetScrolValToStart()
    {
    }

    public void SelectCategory(string name)
    {
        currentSelection = name;

        // An unknown name matches nothing, so currentCategoryIndex keeps its previous value while
        // currentSelection takes the new name.
        for (int i = 0; i < selections.Length; i++)
        {
            if (selections[i] == currentSelection)
            {
                currentCategoryIndex = i;
            }
        }

        UpgradePage_BikeMaster.instance.moveCamTo(currentCategoryIndex);

        Debug.Log("currentSelection-----" + currentSelection);
        updateTypeButtonSkins();
        // Bike details are shown only for single bikes and packs, the two categories that show a
        // name and specs.
        if ((currentSelection == selections[0]) || (currentSelection == selections[4]))
        {
            bikeDetails.SetActive(true);
        }
        else
        {
            bikeDetails.SetActive(false);
        }
        resetTypeBtnsState();
        // Reloads the flags for the new category so later lock checks read the right key.
        getLocksStatus();

    }


    void updateTypeButtonSkins()
    {
    }

    void resetTypeBtnsState()
    {
    }

    /// <summary>
    /// Changing the preview index on bikeUpgradeRef does not equip the item; that happens only in
    /// UpdateOrgBikeVals when the item is unlocked.
    /// </summary>
    public void chooseItem(int numb)
    {
        if (UpgradePage_BikeMaster.instance)
        {

            UpgradePage_BikeMaster.instance.SetBikesRotation();
        }
        currentItemSelectedIndex = numb;
        if (currentSelection == selections[0])
        {
            bikeUpgradeRef.current_bikeMenu = numb;
            UpdateSpecs(numb, 1);
        }
        else if (currentSelection == selections[1])
        {
            bikeUpgradeRef.current_jacketMenu = numb;
        }
        else if (currentSelection == selections[2])
        {
            bikeUpgradeRef.current_helmetMenu = numb;
        }
        else if (currentSelection == selections[3])
        {
            bikeUpgradeRef.current_pantMenu = numb;
        }
        else if (currentSelection == selections[4])
        {
            // A pack sets all four parts to the same item number, so pack 5 previews bike, helmet,
            // jacket and pants 5 together.
            bikeUpgradeRef.current_bikeMenu = numb;
            bikeUpgradeRef.current_helmetMenu = numb;
            bikeUpgradeRef.current_jacketMenu = numb;
            bikeUpgradeRef.current_pantMenu = numb;
            UpdateSpecs(numb, 2);
        }
        resetTypeBtnsState();
        bikeUpgradeRef.UpdateBike();
        Debug.Log(" clicked on item" + numb);
        // Runs last, so the menu indices are already set when an unlocked item is committed.
        checkLokStatsAndShowPrices(numb);
    }

    public void checkLokStatsAndShowPrices(int index)
    {
        // Item 1 is treated as free in every category, whatever its lock flag says.
        if (index == 1)
        {
            playButton.image.overrideSprite = plyButtonsSkins[0];
            itemPriceTxt2.text = string.Empty;
            UpdateOrgBikeVals();
            if (coinImg != null)
            {
                coinImg.SetActive(false);
            }
        }
        else if (itemsLocksStatus[index - 1] == 1)
        {
            // A locked item shows the second button sprite and its price; for example, bike item 4
            // shows price[3] = 20000.
            playButton.image.overrideSprite = plyButtonsSkins[1];
            itemPriceTxt2.text = priceDetailsList[currentCategoryIndex].price[index - 1].ToString();
            coinImg.SetActive(true);
        }
        else
        {
            playButton.image.overrideSprite = plyButtonsSkins[0];
            itemPriceTxt2.text = string.Empty;
            if (coinImg != null)
            {
                coinImg.SetActive(false);
            }
            UpdateOrgBikeVals();
        }
    }

    /// <summary>
    /// Copies the preview indices into BikeUpgrade's statics for the active category only; a pack
    /// copies all four.
    /// </summary>
    void UpdateOrgBikeVals()
    {
        Debug.LogError("  currentCategoryIndex in UpdateOrg BikeVals" + currentCategoryIndex);
        if (currentCategoryIndex == 0)
        {
            BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
        }
        else if (currentCategoryIndex == 1)
        {
            BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
        }
        else if (currentCategoryIndex == 2)
        {
            BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
        }
        else if (currentCategoryIndex == 3)
        {
            BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
        }
        else if (currentCategoryIndex == 4)
        {
            BikeUpgrade.current_bike = bikeUpgradeRef.current_bikeMenu;
            BikeUpgrade.current_jacket = bikeUpgradeRef.current_jacketMenu;
            BikeUpgrade.current_helmet = bikeUpgradeRef.current_helmetMenu;
            BikeUpgrade.current_pant = bikeUpgradeRef.current_pantMenu;
        }
    }


    /// <summary>
    /// Returns false only for item 0 or 1 or an unlocked item. For a locked item it buys at once if
    /// the coins cover the price, or otherwise opens the store through AdManager, and it returns
    /// true in both cases.
    /// </summary>
    public bool isItemLocked()
    {
        bool returnVal = true;
        // Checking 0 and 1 first stops item 0 from reading slot -1.
        if ((currentItemSelectedIndex == 0) || (currentItemSelectedIndex == 1) || (itemsLocksStatus[currentItemSelectedIndex - 1] == 0))
        {
            returnVal = false;
        }
        else
        {
            Debug.Log(currentItemSelectedIndex + " : in lock " + priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1]);
            if (priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1] <= StoreManager.totalCoins)
            {
                BuyItemYes();
            }
            else
            {
                returnVal = true;
                Debug.Log(" No sufficientCoins show Store");
                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        return returnVal;
    }

    void showBuyAlert()
    {
    }

    /// <summary>
    /// Expects currentItemSelectedIndex of at least 2. It deducts the price, clears the flag, saves
    /// the flags and refreshes the display, and the refresh also commits the selection.
    /// </summary>
    public void BuyItemYes()
    {
        StoreManager.DeductCoins(priceDetailsList[currentCategoryIndex].price[currentItemSelectedIndex - 1]);

        itemsLocksStatus[currentItemSelectedIndex - 1] = 0;
        PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(), itemsLocksStatus);
        Debug.Log("  aft Val" + itemsLocksStatus[currentItemSelectedIndex - 1]);
        checkLokStatsAndShowPrices(currentItemSelectedIndex);
        Debug.Log(PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 0, 0) + "  bikes data  " + PlayerPrefs.GetInt(PlayerPrefManager.bikesUnlocked));
    }

    /// <summary>
    /// Clears every flag in the active category and saves after each one. The final refresh, for
    /// item 15, leaves the price text empty.
    /// </summary>
    public void unlockAll_bikeyes()
    {
        for (int i = 1; i < MaxBikes + 1; i++)
        {
            itemsLocksStatus[i - 1] = 0;
            PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(), itemsLocksStatus);
            checkLokStatsAndShowPrices(i);
        }
    }

    public void buy2ndBike()
    {
        // Slot 1 is item 2 of the active category.
        itemsLocksStatus[1] = 0;
        PlayerPrefManager.setIntArrayVal(getCurrentCategoryKey(), itemsLocksStatus);
        Debug.Log("  aft Val" + itemsLocksStatus[1]);
        checkLokStatsAndShowPrices(2);
        Invoke("openSharepop", 1);
    }
    void openSharepop()
    {
    }

    public void CloseSharepop()
    {
    }

    public void ShareandgetCoins()
    {
    }
    public void BuyItemNo()
    {

    }

    void getLocksStatus()
    {

        // The result replaces the shared array; later code indexes it from 0 to MaxBikes - 1.
        itemsLocksStatus = PlayerPrefManager.getIntArrayVal(getCurrentCategoryKey(), 1, MaxBikes);
    }

    /// <summary>
    /// Maps currentCategoryIndex 0..4 to its PlayerPrefManager key, and returns an empty string for
    /// any other value.
    /// </summary>
    string getCurrentCategoryKey()
    {
        string returnVal = string.Empty;
        if (currentCategoryIndex == 0)
        {
            returnVal = PlayerPrefManager.bikesUnlocked;
        }
        else if (currentCategoryIndex == 1)
        {
            returnVal = PlayerPrefManager.shirtsUnlocked;
        }
        else if (currentCategoryIndex == 2)
        {
            returnVal = PlayerPrefManager.helmetsUnlocked;
        }
        else if (currentCategoryIndex == 3)
        {
            returnVal = PlayerPrefManager.pantsUnlocked;
        }
        else if (currentCategoryIndex == 4)
        {
            returnVal = PlayerPrefManager.totalPacksUnlocked;
        }
        return returnVal;
    }

    void UpdateSpecs(int numm, int type)
    {
        if (type == 1)
        {

            // bikeNames is indexed by item number minus 1, so item 1 shows "1. Stingray VZR".
            _NameTxt.text = bikeNames[numm - 1];
        }
        else
        {

            _NameTxt.text = bikeNames[numm - 1];
        }
    }


    /// <summary>
    /// Each row gets MaxBikes + 1 = 16 slots, so shorter lists leave zeros at the end; for example,
    /// jerseys fill slots 0..9 and slots 10..15 stay 0. All five priceDetailsList entries must
    /// exist.
    /// </summary>
    void AddPricesInfo()
    {
        int index = 0;
        priceDetailsList[index].price = new int[MaxBikes + 1];
        for (int j = 0; j < bikePrices.Length; j++)
        {
            priceDetailsList[index].price[j] = bikePrices[j];
        }
        index++;

        priceDetailsList[index].price = new int[MaxBikes + 1];
        for (int j = 0; j < jerseyPrices.Length; j++)
        {
            priceDetailsList[index].price[j] = jerseyPrices[j];
        }
        index++;
        priceDetailsList[index].price = new int[MaxBikes + 1];
        for (int j = 0; j < helmetPrices.Length; j++)
        {
            priceDetailsList[index].price[j] = helmetPrices[j];
        }
        index++;


        priceDetailsList[index].price = new int[MaxBikes + 1];
        for (int j = 0; j < pantsPrices.Length; j++)
        {
            priceDetailsList[index].price[j] = pantsPrices[j];
        }
        index++;

        priceDetailsList[index].price = new int[MaxBikes + 1];
        for (int j = 0; j < packPrices.Length; j++)
        {
            priceDetailsList[index].price[j] = packPrices[j];
        }

   

    }

    public void NextItem()
    {
        StartCoroutine(_NextItem());
    }

    public void PrevItem()
    {
        StartCoroutine(_PrevItem());
    }

    /// <summary>
    /// Plays the intro when the menu is enabled: after 0.5 s it slides set2 to local y 0.25, then
    /// animates the bike. It does not touch isReady.
    /// </summary>
    IEnumerator _FirstNextItem()
    {



        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(upgradePageRef.set2, iTween.Hash("y", 0.25f, "time", 1f, "islocal", true));
        yield return new WaitForSeconds(0.1f);

        upgradePageRef.AnimateBikeObject();
        yield return new WaitForSeconds(0.2f);
    }
    /// <summary>
    /// The sequence runs in this order: animate, slide set2 down, queue its return to 0.25 after a
    /// 0.5 s delay, advance currentItem, play the click, and choose the item after 0.25 s. Input
    /// stays blocked for another second after that.
    /// </summary>
    IEnumerator _NextItem()
    {

        if (!isReady)
            yield break;
        isReady = false;

        upgradePageRef.AnimateBikeObject();
        yield return new WaitForSeconds(0.5f);

        iTween.MoveTo(upgradePageRef.set2, iTween.Hash("y", upgradePageRef.set2.transform.position.y - 10f, "time", 1f, "islocal", true));
        yield return new WaitForSeconds(0.2f);

        iTween.MoveTo(upgradePageRef.set2, iTween.Hash("y", 0.25f, "time", .5f, "islocal", true, "delay", .5f));


        currentItem++;

        // Wraps from 15 back to 1, so the next button always has a target.
        if (currentItem > MaxBikes)
        {
            currentItem = 1;
        }


        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource1Clip(1);
        }
        yield return new WaitForSeconds(0.25f);
        chooseItem(currentItem);
        CheckPNBtnsStatus();
        yield return new WaitForSeconds(1f);
        isReady = true;
    }

    IEnumerator _PrevItem()
    {



        if (!isReady)
            yield break;

        // Moving before the guard clears is harmless because the check above has already returned
        // if a transition is running; item 1 wraps to 15.
        currentItem--;

        if (currentItem < 1)
        {
            currentItem = MaxBikes;
        }

        isReady = false;
        upgradePageRef.AnimateBikeObject();

        if (SoundManager.obj)
        {
            SoundManager.obj.PlaySource1Clip(1);
        }
        yield return new WaitForSeconds(0.25f);
        chooseItem(currentItem);
        CheckPNBtnsStatus();
        yield return new WaitForSeconds(1f);
        isReady = true;
    }




    public void CheckPNBtnsStatus()
    {

        // Clamping covers the starting value of 0. Both buttons stay active because navigation
        // wraps around.
        currentItem = Mathf.Clamp(currentItem, 1, MaxBikes);
        nxtBtn.SetActive(true);
        PrevBtn.SetActive(true);

        // The stat arrays are indexed by item number, not item number minus one, so each needs at
        // least MaxBikes + 1 entries.
        specsArray[0].fillAmount = Power_num[currentItem];
        specsArray[1].fillAmount = Grip_num[currentItem];
        specsArray[2].fillAmount = Control_num[currentItem];
    }
}
