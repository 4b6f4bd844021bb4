/*
 * Runs the power-up upgrade shop. A click on a tagged icon selects one of eight power-ups: that
 * icon's rope animation is dropped, its description sprites and its own upgrade box are shown, and
 * the box is redrawn from the tier saved in PlayerPrefs. The selection is kept as a lowercase key
 * in currentIcon, and the popup, purchase and sprite methods all branch on that key. A purchase
 * takes two calls: PurchaseUpgradesPopup checks the balance against StaticValue.UPGRADE_COST and
 * fills the confirmation popup, then PurchaseUpgrade charges a fixed price, saves the tier and
 * balance and sets the matching StaticValue limit. Both selection and purchase end in
 * setUpgradeLockIcon, which strips lock and buy-button children from the box and has
 * UpdateStoreIconSprites light the tier sprites it finds by name.
 */
using UnityEngine;

/// <summary>
/// The shared state is currentIcon, the key of the selected power-up, and purchaseUpgradeIndex, the
/// tier last shown in the popup. Every behaviour hard-codes the same eight power-ups: the inspector
/// fields, the string keys, the PlayerPrefs keys and the scene object names.
/// </summary>
public class Store : MonoBehaviour {

    #region Update Store Icon Sprites
    /// <summary>
    /// UpdateStoreIcon compares each icon's GameObject name with the name of the clicked collider,
    /// so renaming an icon in the scene changes which branch a click reaches. Each icon must also
    /// carry an Animator for initAnimator to cache.
    /// </summary>
    public GameObject heartIcon, redbullIcon, fireflyIcon, shieldIcon, catIcon, frogIcon, appleIcon, superLucyIcon;   
    /// <summary>
    /// Filled by initAnimator from the matching icon. Every UpdateStoreIcon branch sets ropeInBool
    /// on all eight, so none of them may be left null.
    /// </summary>
    Animator heartAnimator, redbullAnimator, fireflyAnimator, shieldAnimator, catAnimator, frogAnimator, appleAnimator, superLucyAnimator;
    
    // power up sprites...
    public SpriteRenderer powerIcon;
    /// <summary>
    /// Large description sprites, one per power-up. UpdateStoreIcon puts the selected one into
    /// powerIcon, and PurchaseUpgradesPopup reuses the same sprite as the popup icon.
    /// </summary>
    public Sprite heartPower, redbullPower, catPower, frogPower, fireflyPower, applePower, superlucyPower, shieldPower;
    /// <summary>
    /// Every UpdateStoreIcon branch switches both renderers on and nothing in this class switches
    /// them off, so they stay visible once any icon has been selected.
    /// </summary>
    public SpriteRenderer powerText;
    /// <summary>
    /// Title sprites that pair with the power sprites above. Only powerText receives them, always
    /// together with the matching power sprite.
    /// </summary>
    public Sprite heartText, redbullText, catText, frogText, fireflyText, appleText, superlucyText, shieldText;

    // Heart icons...
    public Sprite disableHeart;
    /// <summary>
    /// UpdateStoreIconSprites writes only the active sprite of each pair. No method in this class
    /// assigns any of the disable sprites.
    /// </summary>
    public Sprite activeHeart;

    // Redbull Icons
    public Sprite disableRedbull;
    public Sprite activeRedbull;

    // Firefly Icons...
    public Sprite disableFirefly, activeFirefly;

    // Shield icons...
    public Sprite disableShield, activeShield;

    // Cat icons...
    public Sprite disableCat, activeCat;

    // Frog icons...
    public Sprite disableFrog, activeFrog;

    // Apple icons...
    public Sprite disableApple, activeApple;

    // Super Lucy icons...
    public Sprite disableSuperLucy, activeSuperLucy;

    // boxes...
    public GameObject heartBox, redbullBox, fireFlyBox, shieldBox, catBox, frogBox, appleBox, superLucyBox;

    // current icon
    public string currentIcon;

    #endregion

    // various windows...
    public GameObject upgradeScreen, buyDiamondPopup, buyTicketPopup, buyDiamondScreen, buyTicketScreen, storeGetFreeDiamondPopup, storeFreeTicketPopup, myLucyScreen;

    /// <summary>
    /// One hit record is reused for every raycast in Update. Only its collider is read, and only
    /// when the cast reported a hit.
    /// </summary>
    RaycastHit hit;
    public bool isMouseMove = false;

    /// <summary>
    /// Number badges for tiers 1 to 4, shared by all eight power-ups. For each tier N up to the one
    /// reached, UpdateStoreIconSprites puts activeN on the object named with the key followed by
    /// NumberN.
    /// </summary>
    public Sprite active1, active2, active3, active4;

    // upgrade window...
    public GameObject upgradeConfirmPopUp;
    /// <summary>
    /// Filled by PurchaseUpgradesPopup. The shadow TextMesh always gets exactly the same string as
    /// the main text.
    /// </summary>
    public SpriteRenderer upgradePopupIcon;
    public TextMesh upgradePopupText, upgradePopupShadowText;
    /// <summary>
    /// The store's own diamond label. It is set in Awake and again at the end of every
    /// PurchaseUpgrade call, whether or not the purchase went through.
    /// </summary>
    public TextMesh amountTxt;

    /// <summary>
    /// Start assigns this with FindObjectOfType, replacing any value set in the inspector.
    /// PurchaseUpgradesPopup and successful PurchaseUpgrade calls dereference it, so both need
    /// Start to have run and a MenuControl to exist in the scene.
    /// </summary>
    public MenuControl mc;

    // current upgrade purchase index...
    public int purchaseUpgradeIndex;

	// Use this for initialization
	void Awake () {
		Debug.Log("Store Awake");

        // Unity calls Awake before OnEnable when the object becomes active. That ordering lets
        // OnEnable select the heart icon, which sets ropeInBool on all eight Animators, after they
        // have been cached here.
        initAnimator();

        // Copies the shared StaticValue balance into the store label so the correct figure shows
        // before any purchase.
        amountTxt.text = StaticValue.diamonds.ToString();
	}

    /// <summary>
    /// Looks up each icon's Animator once. The null checks make a repeated call keep the references
    /// already cached. If an icon has no Animator, GetComponent leaves the field null, and the
    /// first SetBool on it in UpdateStoreIcon throws.
    /// </summary>
    void initAnimator()
    {
        if(heartAnimator == null)
        {
            heartAnimator = heartIcon.GetComponent<Animator>();
        }
        if(appleAnimator == null)
        {
            appleAnimator = appleIcon.GetComponent<Animator>();
        }
        if (frogAnimator == null)
        {
            frogAnimator = frogIcon.GetComponent<Animator>();
        }
        if (catAnimator == null)
        {
            catAnimator = catIcon.GetComponent<Animator>();
        }
        if (shieldAnimator == null)
        {
            shieldAnimator = shieldIcon.GetComponent<Animator>();
        }
        if (fireflyAnimator == null)
        {
            fireflyAnimator = fireflyIcon.GetComponent<Animator>();
        }
        if(redbullAnimator == null)
        {
            redbullAnimator = redbullIcon.GetComponent<Animator>();
        }
        if (superLucyAnimator == null)
        {
            superLucyAnimator = superLucyIcon.GetComponent<Animator>();
        }
    }

    void Start()
    {
        // Start runs after Awake and after the first OnEnable. That means mc is still unassigned
        // while OnEnable selects the heart, but that selection path never reads mc.
        mc = FindObjectOfType<MenuControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // The ray is rebuilt every frame but cast only on the frame the left button is released. A
        // press that starts elsewhere and is released over an icon still selects that icon.
        Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonUp(0))
        {
            // Physics.Raycast is the 3D query, so store icons need 3D colliders for a click to
            // register. The nearest hit wins, so any collider in front of an icon swallows the
            // click.
            if (Physics.Raycast(r, out hit))
            {
                // Only colliders tagged storeIcon reach UpdateStoreIcon, which then matches the
                // object's name against the eight icon names. A tagged object whose name matches
                // none of them leaves the selection unchanged.
                if (hit.collider.gameObject.tag.Equals("storeIcon"))
                {
                    UpdateStoreIcon(hit.collider.gameObject.name);
                } 
            }
        }

    }

    /// <summary>
    /// Every time the store is enabled it resets to the heart selection, so reopening the store
    /// shows the heart box rather than the last choice. This also redraws the heart box from its
    /// saved tier.
    /// </summary>
    void OnEnable()
    {
        UpdateStoreIcon(heartIcon.name);
        Debug.Log("Store OnEnable");
    }

    /// <summary>
    /// The branch is chosen by comparing iconName with the icon GameObjects' names, not with the
    /// lowercase keys. Each branch does the same steps for its power-up: show its description
    /// sprites, store its key in currentIcon, set the rope flags, leave only its box active, and
    /// redraw that box from the saved tier. An unknown name passes every test and keeps the
    /// previous selection.
    /// </summary>
    public void UpdateStoreIcon(string iconName)
    {
        if(iconName == heartIcon.name)
        {
            Debug.Log("heart icon pressed...");

            powerIcon.enabled = true;
            powerText.enabled = true;

            // currentIcon must hold the heart key before setUpgradeLockIcon at the end of this
            // branch, because that call forwards currentIcon to UpdateStoreIconSprites to decide
            // which object names to search for.
            currentIcon = "heart";

            powerIcon.sprite = heartPower;
            powerText.sprite = heartText;

            // ropeInBool is false only for the chosen icon and true for the other seven. After any
            // selection exactly one Animator has the flag cleared.
            heartAnimator.SetBool("ropeInBool", false);
            redbullAnimator.SetBool("ropeInBool", true);
            fireflyAnimator.SetBool("ropeInBool", true);
            shieldAnimator.SetBool("ropeInBool", true);
            catAnimator.SetBool("ropeInBool", true);
            frogAnimator.SetBool("ropeInBool", true);
            appleAnimator.SetBool("ropeInBool", true);
            superLucyAnimator.SetBool("ropeInBool", true);

            // Only the selected box stays active and the other seven are hidden. GameObject.Find,
            // which UpdateStoreIconSprites uses later, sees only active objects, and this
            // activation runs before the lock update that leads to it.
            heartBox.SetActive(true);
            redbullBox.SetActive(false);
            fireFlyBox.SetActive(false);
            shieldBox.SetActive(false);
            catBox.SetActive(false);
            frogBox.SetActive(false);
            appleBox.SetActive(false);
            superLucyBox.SetActive(false);

            // PlayerPrefs.GetInt returns 0 for a key that was never saved, and tier 0 passes none
            // of the checks in setUpgradeLockIcon, so a new save shows all slots locked. A saved
            // upgradeHeart of 2, for example, removes the locks on Box2 and Box3 and buy buttons 1
            // and 2.
            setUpgradeLockIcon(heartBox, PlayerPrefs.GetInt("upgradeHeart"));
        }
        else if (iconName == redbullIcon.name)
        {
            Debug.Log("red bull icon pressed...");

            // The key must match the literal tested in PurchaseUpgradesPopup, PurchaseUpgrade and
            // UpdateStoreIconSprites. For Red Bull that literal is redbull, all lower case.
            currentIcon = "redbull";

            powerIcon.enabled = true;
            powerText.enabled = true;

            powerIcon.sprite = redbullPower;
            powerText.sprite = redbullText;

            heartAnimator.SetBool("ropeInBool", true);
            // Same one-off pattern as the heart branch, with the cleared flag moved to the Red
            // Bull Animator.
            redbullAnimator.SetBool("ropeInBool", false);
            fireflyAnimator.SetBool("ropeInBool", true);
            shieldAnimator.SetBool("ropeInBool", true);
            catAnimator.SetBool("ropeInBool", true);
            frogAnimator.SetBool("ropeInBool", true);
            appleAnimator.SetBool("ropeInBool", true);
            superLucyAnimator.SetBool("ropeInBool", true);

            heartBox.SetActive(false);
            redbullBox.SetActive(true);
            fireFlyBox.SetActive(false);
            shieldBox.SetActive(false);
            catBox.SetActive(false);
            frogBox.SetActive(false);
            appleBox.SetActive(false);
            superLucyBox.SetActive(false);

            // upgradeRedbull is the key PurchaseUpgrade writes, so a bought tier survives a
            // restart and is redrawn whenever this icon is selected.
            setUpgradeLockIcon(redbullBox, PlayerPrefs.GetInt("upgradeRedbull"));
        }
        else if (iconName == fireflyIcon.name)
        {
            Debug.Log("fire fly icon pressed...");

            // The sprite lookups in UpdateStoreIconSprites take their names from this key, such as
            // firefly1Icon, so the scene objects must use the same lower-case spelling.
            currentIcon = "firefly";

            powerIcon.enabled = true;
            powerText.enabled = true;

            powerIcon.sprite = fireflyPower;
            powerText.sprite = fireflyText;

            heartAnimator.SetBool("ropeInBool", true);
            redbullAnimator.SetBool("ropeInBool", true);
            fireflyAnimator.SetBool("ropeInBool", false);
            shieldAnimator.SetBool("ropeInBool", true);
            catAnimator.SetBool("ropeInBool", true);
            frogAnimator.SetBool("ropeInBool", true);
            appleAnimator.SetBool("ropeInBool", true);
            superLucyAnimator.SetBool("ropeInBool", true);

            heartBox.SetActive(false);
            redbullBox.SetActive(false);
            fireFlyBox.SetActive(true);
            shieldBox.SetActive(false);
            catBox.SetActive(false);
            frogBox.SetActive(false);
            appleBox.SetActive(false);
            superLucyBox.SetActive(false);

            // The field fireFlyBox and the key firefly must describe the same power-up. The child
            // removal works on the box passed here, while the sprite lookups follow currentIcon.
            setUpgradeLockIcon(fireFlyBox, PlayerPrefs.GetInt("upgradeFirefly"));
        }
        else if (iconName == shieldIcon.name)
        {
            Debug.Log("shield icon pressed...");

            // PurchaseUpgrade and UpdateStoreIconSprites give the shield key only three tiers.
            currentIcon = "shield";

            powerIcon.enabled = true;
            powerText.enabled = true;

            powerIcon.sprite = shieldPower;
            powerText.sprite = shieldText;

            heartAnimator.SetBool("ropeInBool", true);
            redbullAnimator.SetBool("ropeInBool", true);
            fireflyAnimator.SetBool("ropeInBool", true);
            shieldAnimator.SetBool("ropeInBool", false);
            catAnimator.SetBool("ropeInBool", true);
            frogAnimator.SetBool("ropeInBool", true);
            appleAnimator.SetBool("ropeInBool", true);
            superLucyAnimator.SetBool("ropeInBool", true);

            heartBox.SetActive(false);
            redbullBox.SetActive(false);
            fireFlyBox.SetActive(false);
            shieldBox.SetActive(true);
            catBox.SetActive(false);
            frogBox.SetActive(false);
            appleBox.SetActive(false);
            superLucyBox.SetActive(false);

            // PurchaseUpgrade saves upgradeShield as 3 at most, so this call never passes tier 4
            // for the shield box. Its Box4 lock is cleared at tier 3, but UpgradeButton4 is
            // removed only at tier 4.
            setUpgradeLockIcon(shieldBox, PlayerPrefs.GetInt("upgradeShield"));
        }
        else if (iconName == catIcon.name)
        {
            Debug.Log("cat icon pressed...");

            // The cat key selects the 1000-based price ladder in PurchaseUpgrade and the cat
            // sprite names in UpdateStoreIconSprites.
            currentIcon = "cat";

            powerIcon.enabled = true;
            powerText.enabled = true;

            powerIcon.sprite = catPower;
            powerText.sprite = catText;

            heartAnimator.SetBool("ropeInBool", true);
            redbullAnimator.SetBool("ropeInBool", true);
            fireflyAnimator.SetBool("ropeInBool", true);
            shieldAnimator.SetBool("ropeInBool", true);
            catAnimator.SetBool("ropeInBool", false);
            frogAnimator.SetBool("ropeInBool", true);
            appleAnimator.SetBool("ropeInBool", true);
            superLucyAnimator.SetBool("ropeInBool", true);

            heartBox.SetActive(false);
            redbullBox.SetActive(false);
            fireFlyBox.SetActive(false);
            shieldBox.SetActive(false);
            catBox.SetActive(true);
            frogBox.SetActive(false);
            appleBox.SetActive(false);
            superLucyBox.SetActive(false);

            // The saved cat tier ranges from 0 to 4. Each step clears one more lock and one more
            // buy button in the cat box.
            setUpgradeLockIcon(catBox, PlayerPrefs.GetInt("upgradeCat"));
        }
        else if (iconName == frogIcon.name)
        {
            Debug.Log("frog icon pressed...");

            // The frog key is handled in step with the cat in every method that branches on keys.
            currentIcon = "frog";

            powerIcon.enabled = true;
            powerText.enabled = true;

            powerIcon.sprite = frogPower;
            powerText.sprite = frogText;

            heartAnimator.SetBool("ropeInBool", true);
            redbullAnimator.SetBool("ropeInBool", true);
            fireflyAnimator.SetBool("ropeInBool", true);
            shieldAnimator.SetBool("ropeInBool", true);
            catAnimator.SetBool("ropeInBool", true);
            frogAnimator.SetBool("ropeInBool", false);
            appleAnimator.SetBool("ropeInBool", true);
            superLucyAnimator.SetBool("ropeInBool", true);

            heartBox.SetActive(false);
            redbullBox.SetActive(false);
            fireFlyBox.SetActive(false);
            shieldBox.SetActive(false);
            catBox.SetActive(false);
            frogBox.SetActive(true);
            appleBox.SetActive(false);
            superLucyBox.SetActive(false);

            // Redraws the frog box from upgradeFrog, which only PurchaseUpgrade writes in this
            // class.
            setUpgradeLockIcon(frogBox, PlayerPrefs.GetInt("upgradeFrog"));
        }
        else if (iconName == appleIcon.name)
        {
            Debug.Log("apple icon pressed...");

            // apple is the key PurchaseUpgrade uses to set maxApple and UpdateStoreIconSprites
            // uses to build names like apple1Icon.
            currentIcon = "apple";

            powerIcon.enabled = true;
            powerText.enabled = true;

            powerIcon.sprite = applePower;
            powerText.sprite = appleText;

            heartAnimator.SetBool("ropeInBool", true);
            redbullAnimator.SetBool("ropeInBool", true);
            fireflyAnimator.SetBool("ropeInBool", true);
            shieldAnimator.SetBool("ropeInBool", true);
            catAnimator.SetBool("ropeInBool", true);
            frogAnimator.SetBool("ropeInBool", true);
            appleAnimator.SetBool("ropeInBool", false);
            superLucyAnimator.SetBool("ropeInBool", true);

            heartBox.SetActive(false);
            redbullBox.SetActive(false);
            fireFlyBox.SetActive(false);
            shieldBox.SetActive(false);
            catBox.SetActive(false);
            frogBox.SetActive(false);
            appleBox.SetActive(true);
            superLucyBox.SetActive(false);

            // Like the other branches, the box was activated just above, so the sprite objects
            // searched by name can be found if they sit under it.
            setUpgradeLockIcon(appleBox, PlayerPrefs.GetInt("upgradeApple"));
        }
        else if (iconName == superLucyIcon.name)
        {
            Debug.Log("super lucy icon pressed...");

            // The key is superlucy in lower case, unlike the SuperLucy spelling in the field and
            // PlayerPrefs names.
            currentIcon = "superlucy";

            powerIcon.enabled = true;
            powerText.enabled = true;

            powerIcon.sprite = superlucyPower;
            powerText.sprite = superlucyText;

            heartAnimator.SetBool("ropeInBool", true);
            redbullAnimator.SetBool("ropeInBool", true);
            fireflyAnimator.SetBool("ropeInBool", true);
            shieldAnimator.SetBool("ropeInBool", true);
            catAnimator.SetBool("ropeInBool", true);
            frogAnimator.SetBool("ropeInBool", true);
            appleAnimator.SetBool("ropeInBool", true);
            superLucyAnimator.SetBool("ropeInBool", false);

            heartBox.SetActive(false);
            redbullBox.SetActive(false);
            fireFlyBox.SetActive(false);
            shieldBox.SetActive(false);
            catBox.SetActive(false);
            frogBox.SetActive(false);
            appleBox.SetActive(false);
            superLucyBox.SetActive(true);

            // The PlayerPrefs key upgradeSuperLucy keeps the capitalised spelling, while
            // currentIcon keeps the lower-case one. Both spellings have to stay as they are for
            // the saved tier and the sprite names to line up.
            setUpgradeLockIcon(superLucyBox, PlayerPrefs.GetInt("upgradeSuperLucy"));
        }
    }

    /// <summary>
    /// First step of a purchase. It checks the balance against StaticValue.UPGRADE_COST[index - 1],
    /// so tier 1 reads element 0 and index must be at least 1 and inside that array. When the
    /// balance is short it asks MenuControl for the not-enough-diamonds popup and returns before
    /// anything else changes, including purchaseUpgradeIndex. This check uses one cost table for
    /// all power-ups; PurchaseUpgrade later checks its own per-power-up prices.
    /// </summary>
    public void PurchaseUpgradesPopup(string iconName, int index)
    {
        if (StaticValue.diamonds < StaticValue.UPGRADE_COST[index - 1])
        {
            mc.showNotEnoughDiamondPopUp();
            return;
        }

        // iconName here is the lowercase key, as held in currentIcon, not a GameObject name. An
        // unrecognised key opens no popup but still reaches the purchaseUpgradeIndex assignment at
        // the end.
        if (iconName == "heart")
        {
            // The popup is activated before its contents are set. A tier with no matching branch
            // below leaves the popup showing whatever text and icon it held last.
            upgradeConfirmPopUp.SetActive(true);

            if (index == 1)
            {
                // The main and shadow TextMesh get identical strings, so any change to the wording
                // has to be made in both lines.
                upgradePopupText.text = "Unlock one heart slot!";
                upgradePopupShadowText.text = "Unlock one heart slot!";
                upgradePopupIcon.sprite = heartPower;
            }
            else if (index == 2)
            {
                // The heart copy names the tier as a word, one to four, for the slot that would
                // become unlocked.
                upgradePopupText.text = "Unlock two heart slot!";
                upgradePopupShadowText.text = "Unlock two heart slot!";
                upgradePopupIcon.sprite = heartPower;
            }
            else if (index == 3)
            {
                upgradePopupText.text = "Unlock three heart slot!";
                upgradePopupShadowText.text = "Unlock three heart slot!";
                upgradePopupIcon.sprite = heartPower;
            }
            else if (index == 4)
            {
                upgradePopupText.text = "Unlock four heart slot!";
                upgradePopupShadowText.text = "Unlock four heart slot!";
                upgradePopupIcon.sprite = heartPower;
            }
        }
        else if(iconName == "redbull")
        {
            upgradeConfirmPopUp.SetActive(true);

            if (index == 1)
            {
                // Red Bull tier n quotes 5 + n seconds, the same figure PurchaseUpgrade stores in
                // StaticValue.maxRedbull for that tier; tier 1 gives 6.
                upgradePopupText.text = "Increase duration of Red Bull\npower up to 6 Seconds!";
                upgradePopupShadowText.text = "Increase duration of Red Bull\npower up to 6 Seconds!";
                upgradePopupIcon.sprite = redbullPower;
            }
            else if (index == 2)
            {
                upgradePopupText.text = "Increase duration of Red Bull\npower up to 7 Seconds!";
                upgradePopupShadowText.text = "Increase duration of Red Bull\npower up to 7 Seconds!";
                upgradePopupIcon.sprite = redbullPower;
            }
            else if (index == 3)
            {
                upgradePopupText.text = "Increase duration of Red Bull\npower up to 8 Seconds!";
                upgradePopupShadowText.text = "Increase duration of Red Bull\npower up to 8 Seconds!";
                upgradePopupIcon.sprite = redbullPower;
            }
            else if (index == 4)
            {
                upgradePopupText.text = "Increase duration of Red Bull\npower up to 9 Seconds!";
                upgradePopupShadowText.text = "Increase duration of Red Bull\npower up to 9 Seconds!";
                upgradePopupIcon.sprite = redbullPower;
            }
        }
        else if (iconName == "firefly")
        {
            upgradeConfirmPopUp.SetActive(true);

            if (index == 1)
            {
                // Firefly tiers quote 300 + 100 × n distance units, matching what PurchaseUpgrade
                // assigns to maxFirefly. Tier 2, for example, gives 500.
                upgradePopupText.text = "Increase length of Fire Flies\npower up to 400 Distance Units!";
                upgradePopupShadowText.text = "Increase length of Fire Flies\npower up to 400 Distance Units!";
                upgradePopupIcon.sprite = fireflyPower;
            }
            else if (index == 2)
            {
                upgradePopupText.text = "Increase length of Fire Flies\npower up to 500 Distance Units!";
                upgradePopupShadowText.text = "Increase length of Fire Flies\npower up to 500 Distance Units!";
                upgradePopupIcon.sprite = fireflyPower;
            }
            else if (index == 3)
            {
                upgradePopupText.text = "Increase length of Fire Flies\npower up to 600 Distance Units!";
                upgradePopupShadowText.text = "Increase length of Fire Flies\npower up to 600 Distance Units!";
                upgradePopupIcon.sprite = fireflyPower;
            }
            else if (index == 4)
            {
                upgradePopupText.text = "Increase length of Fire Flies\npower up to 700 Distance Units!";
                upgradePopupShadowText.text = "Increase length of Fire Flies\npower up to 700 Distance Units!";
                upgradePopupIcon.sprite = fireflyPower;
            }
        }
        else if (iconName == "shield")
        {
            upgradeConfirmPopUp.SetActive(true);

            if (index == 1)
            {
                // Shield has three text tiers, and tier n quotes n + 1 covers, the value
                // PurchaseUpgrade writes to maxShield. An index of 4 for the shield sets no text
                // here, so the popup keeps its previous contents.
                upgradePopupText.text = "Upgrading shield provides a max of\n2 shield covers over 1 shield";
                upgradePopupShadowText.text = "Upgrading shield provides a max of\n2 shield covers over 1 shield";
                upgradePopupIcon.sprite = shieldPower;
            }
            else if (index == 2)
            {
                upgradePopupText.text = "Upgrading shield provides a max of\n3 shield covers over 1 shield";
                upgradePopupShadowText.text = "Upgrading shield provides a max of\n3 shield covers over 1 shield";
                upgradePopupIcon.sprite = shieldPower;
            }
            else if (index == 3)
            {
                upgradePopupText.text = "Upgrading shield provides a max of\n4 shield covers over 1 shield";
                upgradePopupShadowText.text = "Upgrading shield provides a max of\n4 shield covers over 1 shield";
                upgradePopupIcon.sprite = shieldPower;
            }
        }
        else if (iconName == "cat")
        {
            upgradeConfirmPopUp.SetActive(true);

            if (index == 1)
            {
                // Cat tiers quote 13 − n seconds, running from 12 at tier 1 down to 9 at tier 4.
                upgradePopupText.text = "Reduces duration of Laser Cat\nto 12 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Laser Cat\nto 12 Seconds!";
                upgradePopupIcon.sprite = catPower;
            }
            else if (index == 2)
            {
                upgradePopupText.text = "Reduces duration of Laser Cat\nto 11 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Laser Cat\nto 11 Seconds!";
                upgradePopupIcon.sprite = catPower;
            }
            else if (index == 3)
            {
                upgradePopupText.text = "Reduces duration of Laser Cat\nto 10 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Laser Cat\nto 10 Seconds!";
                upgradePopupIcon.sprite = catPower;
            }
            else if (index == 4)
            {
                upgradePopupText.text = "Reduces duration of Laser Cat\nto 9 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Laser Cat\nto 9 Seconds!";
                upgradePopupIcon.sprite = catPower;
            }
        }
        else if (iconName == "frog")
        {
            upgradeConfirmPopUp.SetActive(true);

            if (index == 1)
            {
                // The frog copy follows the same 13 − n seconds pattern as the cat.
                upgradePopupText.text = "Reduces duration of Flying Frog\nto 12 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Flying Frog\nto 12 Seconds!";
                upgradePopupIcon.sprite = frogPower;
            }
            else if (index == 2)
            {
                upgradePopupText.text = "Reduces duration of Flying Frog\nto 11 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Flying Frog\nto 11 Seconds!";
                upgradePopupIcon.sprite = frogPower;
            }
            else if (index == 3)
            {
                upgradePopupText.text = "Reduces duration of Flying Frog\nto 10 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Flying Frog\nto 10 Seconds!";
                upgradePopupIcon.sprite = frogPower;
            }
            else if (index == 4)
            {
                upgradePopupText.text = "Reduces duration of Flying Frog\nto 9 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Flying Frog\nto 9 Seconds!";
                upgradePopupIcon.sprite = frogPower;
            }
        }
        else if (iconName == "apple")
        {
            upgradeConfirmPopUp.SetActive(true);

            if (index == 1)
            {
                // Apple tiers quote 13 − n seconds, the same numbers PurchaseUpgrade stores in
                // maxApple.
                upgradePopupText.text = "Reduces duration of Green Apple\nto 12 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Green Apple\nto 12 Seconds!";
                upgradePopupIcon.sprite = applePower;
            }
            else if (index == 2)
            {
                upgradePopupText.text = "Reduces duration of Green Apple\nto 11 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Green Apple\nto 11 Seconds!";
                upgradePopupIcon.sprite = applePower;
            }
            else if (index == 3)
            {
                upgradePopupText.text = "Reduces duration of Green Apple\nto 10 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Green Apple\nto 10 Seconds!";
                upgradePopupIcon.sprite = applePower;
            }
            else if (index == 4)
            {
                upgradePopupText.text = "Reduces duration of Green Apple\nto 9 Seconds!";
                upgradePopupShadowText.text = "Reduces duration of Green Apple\nto 9 Seconds!";
                upgradePopupIcon.sprite = applePower;
            }
        }
        else if (iconName == "superlucy")
        {
            upgradeConfirmPopUp.SetActive(true);

            if (index == 1)
            {
                // Super Lucy quotes 5 + n seconds, which matches the maxSuperlucy value set after
                // purchase.
                upgradePopupText.text = "Increases duration of Super\nLucy power up to 6 Seconds!";
                upgradePopupShadowText.text = "Increases duration of Super\nLucy power up to 6 Seconds!";
                upgradePopupIcon.sprite = superlucyPower;
            }
            else if (index == 2)
            {
                upgradePopupText.text = "Increases duration of Super\nLucy power up to 7 Seconds!";
                upgradePopupShadowText.text = "Increases duration of Super\nLucy power up to 7 Seconds!";
                upgradePopupIcon.sprite = superlucyPower;
            }
            else if (index == 3)
            {
                upgradePopupText.text = "Increases duration of Super\nLucy power up to 8 Seconds!";
                upgradePopupShadowText.text = "Increases duration of Super\nLucy power up to 8 Seconds!";
                upgradePopupIcon.sprite = superlucyPower;
            }
            else if (index == 4)
            {
                upgradePopupText.text = "Increases duration of Super\nLucy power up to 9 Seconds!";
                upgradePopupShadowText.text = "Increases duration of Super\nLucy power up to 9 Seconds!";
                upgradePopupIcon.sprite = superlucyPower;
            }
        }

        // Set only after the cost check has passed. It records the tier the popup was last opened
        // for, or the tier passed with an unknown key.
        purchaseUpgradeIndex = index;
    }

    // purchase upgrades...
    public void PurchaseUpgrade(string upgradeName, int index)
    {
        // Second step of a purchase. For a known key and tier it checks the balance against a
        // price fixed in that branch, then saves the tier, deducts and saves the diamonds, sets
        // the StaticValue limit, refreshes MenuControl's label and updates the box. The saved tier
        // is never compared with the current one, so buying tier 3 directly also shows tiers 1 and
        // 2 as unlocked, because setUpgradeLockIcon works cumulatively. Unknown keys or tiers
        // change only amountTxt.
        if (upgradeName == "heart")
        {
            if (index == 1)
            {
                // Heart prices are 500, 1500, 3000 and 6000 for tiers 1 to 4. With 1200 diamonds,
                // tier 1 leaves 700, while tier 2 is refused with only a log line.
                if (StaticValue.diamonds >= 500)
                {
                    PlayerPrefs.SetInt("upgradeHeart", 1);
                    // The deduction happens only after the >= check, so this path cannot take the
                    // balance below zero. The new balance is saved to PlayerPrefs at once, so the
                    // spend persists.
                    StaticValue.diamonds -= 500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // For the heart, maxLife is simply the tier number.
                    StaticValue.maxLife = 1;
                    PlayerPrefs.SetInt("upgradeHeart", 1);
                    // mc.diamondsTxt is MenuControl's label; the store's own amountTxt is
                    // refreshed after the whole branch chain.
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    // The tier is passed as a literal rather than read back from PlayerPrefs; it
                    // equals the value just saved. The sprite half of this call follows
                    // currentIcon, so the heart has to be the selected icon.
                    setUpgradeLockIcon(heartBox, 1);
                }
                else
                {
                    // A short balance only writes a log line. There is no popup and no change to
                    // the tier, the balance or the limits.
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 2)
            {
                if (StaticValue.diamonds >= 1500)
                {
                    PlayerPrefs.SetInt("upgradeHeart", 2);
                    StaticValue.diamonds -= 1500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // Tier 2 sets maxLife to 2 and spends 1500.
                    StaticValue.maxLife = 2;
                    PlayerPrefs.SetInt("upgradeHeart", 2);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(heartBox, 2);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 3)
            {
                if (StaticValue.diamonds >= 3000)
                {
                    PlayerPrefs.SetInt("upgradeHeart", 3);
                    StaticValue.diamonds -= 3000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // Tier 3 sets maxLife to 3; 3000 diamonds from a 3500 balance leaves 500.
                    StaticValue.maxLife = 3;
                    PlayerPrefs.SetInt("upgradeHeart", 3);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(heartBox, 3);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 4)
            {
                if (StaticValue.diamonds >= 6000)
                {
                    PlayerPrefs.SetInt("upgradeHeart", 4);
                    StaticValue.diamonds -= 6000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // Tier 4 is the last heart tier and sets maxLife to 4 for 6000.
                    StaticValue.maxLife = 4;
                    PlayerPrefs.SetInt("upgradeHeart", 4);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(heartBox, 4);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
        }
        else if (upgradeName == "redbull")
        {
            if (index == 1)
            {
                // Red Bull uses the same 500/1500/3000/6000 price ladder as the heart. maxRedbull
                // becomes 5 + tier, so tier 3 costs 3000 and sets 8.
                if (StaticValue.diamonds >= 500)
                {
                    PlayerPrefs.SetInt("upgradeRedbull", 1);
                    StaticValue.diamonds -= 500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // The value 6 stored here matches the 6 seconds quoted for tier 1 in the
                    // popup.
                    StaticValue.maxRedbull = 6;
                    PlayerPrefs.SetInt("upgradeRedbull", 1);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(redbullBox, 1);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 2)
            {
                if (StaticValue.diamonds >= 1500)
                {
                    PlayerPrefs.SetInt("upgradeRedbull", 2);
                    StaticValue.diamonds -= 1500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxRedbull = 7;
                    PlayerPrefs.SetInt("upgradeRedbull", 2);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(redbullBox, 2);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 3)
            {
                if (StaticValue.diamonds >= 3000)
                {
                    PlayerPrefs.SetInt("upgradeRedbull", 3);
                    StaticValue.diamonds -= 3000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxRedbull = 8;
                    PlayerPrefs.SetInt("upgradeRedbull", 3);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(redbullBox, 3);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 4)
            {
                if (StaticValue.diamonds >= 6000)
                {
                    PlayerPrefs.SetInt("upgradeRedbull", 4);
                    StaticValue.diamonds -= 6000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // At tier 4 the stored value reaches 9, matching the last Red Bull popup text.
                    StaticValue.maxRedbull = 9;
                    PlayerPrefs.SetInt("upgradeRedbull", 4);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(redbullBox, 4);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
        }
        else if (upgradeName == "firefly")
        {
            if (index == 1)
            {
                // Firefly also costs 500/1500/3000/6000. maxFirefly is 300 + 100 × tier, so tier 1
                // sets 400 and tier 4 sets 700.
                if (StaticValue.diamonds >= 500)
                {
                    PlayerPrefs.SetInt("upgradeFirefly", 1);
                    StaticValue.diamonds -= 500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxFirefly = 400;
                    PlayerPrefs.SetInt("upgradeFirefly", 1);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(fireFlyBox, 1);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 2)
            {
                if (StaticValue.diamonds >= 1500)
                {
                    PlayerPrefs.SetInt("upgradeFirefly", 2);
                    StaticValue.diamonds -= 1500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxFirefly = 500;
                    PlayerPrefs.SetInt("upgradeFirefly", 2);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(fireFlyBox, 2);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 3)
            {
                if (StaticValue.diamonds >= 3000)
                {
                    PlayerPrefs.SetInt("upgradeFirefly", 3);
                    StaticValue.diamonds -= 3000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxFirefly = 600;
                    PlayerPrefs.SetInt("upgradeFirefly", 3);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(fireFlyBox, 3);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 4)
            {
                if (StaticValue.diamonds >= 6000)
                {
                    PlayerPrefs.SetInt("upgradeFirefly", 4);
                    StaticValue.diamonds -= 6000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // The highest firefly value, 700, matches the tier 4 popup text.
                    StaticValue.maxFirefly = 700;
                    PlayerPrefs.SetInt("upgradeFirefly", 4);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(fireFlyBox, 4);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
        }
        else if (upgradeName == "shield")
        {
            if (index == 1)
            {
                // Shield prices start at 1500 and run 1500, 3000, 6000 for tiers 1 to 3, with
                // maxShield = tier + 1. An index of 4 matches no shield branch and only refreshes
                // amountTxt.
                if (StaticValue.diamonds >= 1500)
                {
                    PlayerPrefs.SetInt("upgradeShield", 1);
                    StaticValue.diamonds -= 1500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxShield = 2;
                    PlayerPrefs.SetInt("upgradeShield", 1);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(shieldBox, 1);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 2)
            {
                if (StaticValue.diamonds >= 3000)
                {
                    PlayerPrefs.SetInt("upgradeShield", 2);
                    StaticValue.diamonds -= 3000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxShield = 3;
                    PlayerPrefs.SetInt("upgradeShield", 2);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(shieldBox, 2);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 3)
            {
                if (StaticValue.diamonds >= 6000)
                {
                    PlayerPrefs.SetInt("upgradeShield", 3);
                    StaticValue.diamonds -= 6000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // The top shield tier sets 4 covers for 6000 diamonds.
                    StaticValue.maxShield = 4;
                    PlayerPrefs.SetInt("upgradeShield", 3);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(shieldBox, 3);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
        }
        else if (upgradeName == "cat")
        {
            if (index == 1)
            {
                // Cat prices are 1000, 2000, 4000 and 8000. maxCat counts down as 5 − tier, from 4
                // at tier 1 to 1 at tier 4.
                if (StaticValue.diamonds >= 1000)
                {
                    PlayerPrefs.SetInt("upgradeCat", 1);
                    StaticValue.diamonds -= 1000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxCat = 4;
                    PlayerPrefs.SetInt("upgradeCat", 1);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(catBox, 1);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 2)
            {
                if (StaticValue.diamonds >= 2000)
                {
                    PlayerPrefs.SetInt("upgradeCat", 2);
                    StaticValue.diamonds -= 2000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxCat = 3;
                    PlayerPrefs.SetInt("upgradeCat", 2);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(catBox, 2);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 3)
            {
                if (StaticValue.diamonds >= 4000)
                {
                    PlayerPrefs.SetInt("upgradeCat", 3);
                    StaticValue.diamonds -= 4000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxCat = 2;
                    PlayerPrefs.SetInt("upgradeCat", 3);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(catBox, 3);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 4)
            {
                if (StaticValue.diamonds >= 8000)
                {
                    PlayerPrefs.SetInt("upgradeCat", 4);
                    StaticValue.diamonds -= 8000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // The 8000-diamond tier is the most expensive purchase in the store and sets
                    // maxCat to 1.
                    StaticValue.maxCat = 1;
                    PlayerPrefs.SetInt("upgradeCat", 4);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(catBox, 4);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
        }
        else if (upgradeName == "frog")
        {
            if (index == 1)
            {
                // Frog mirrors the cat exactly: same prices, and maxFrog = 5 − tier. Buying tier 2
                // with 2000 diamonds leaves 0.
                if (StaticValue.diamonds >= 1000)
                {
                    PlayerPrefs.SetInt("upgradeFrog", 1);
                    StaticValue.diamonds -= 1000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxFrog = 4;
                    PlayerPrefs.SetInt("upgradeFrog", 1);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(frogBox, 1);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 2)
            {
                if (StaticValue.diamonds >= 2000)
                {
                    PlayerPrefs.SetInt("upgradeFrog", 2);
                    StaticValue.diamonds -= 2000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxFrog = 3;
                    PlayerPrefs.SetInt("upgradeFrog", 2);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(frogBox, 2);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 3)
            {
                if (StaticValue.diamonds >= 4000)
                {
                    PlayerPrefs.SetInt("upgradeFrog", 3);
                    StaticValue.diamonds -= 4000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxFrog = 2;
                    PlayerPrefs.SetInt("upgradeFrog", 3);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(frogBox, 3);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 4)
            {
                if (StaticValue.diamonds >= 8000)
                {
                    PlayerPrefs.SetInt("upgradeFrog", 4);
                    StaticValue.diamonds -= 8000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // The last frog tier sets maxFrog to 1 and costs 8000.
                    StaticValue.maxFrog = 1;
                    PlayerPrefs.SetInt("upgradeFrog", 4);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(frogBox, 4);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
        }
        else if (upgradeName == "apple")
        {
            if (index == 1)
            {
                // Apple uses the 500/1500/3000/6000 ladder and stores 13 − tier in maxApple, so
                // tier 1 gives 12.
                if (StaticValue.diamonds >= 500)
                {
                    PlayerPrefs.SetInt("upgradeApple", 1);
                    StaticValue.diamonds -= 500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxApple = 12;
                    PlayerPrefs.SetInt("upgradeApple", 1);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(appleBox, 1);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 2)
            {
                if (StaticValue.diamonds >= 1500)
                {
                    PlayerPrefs.SetInt("upgradeApple", 2);
                    StaticValue.diamonds -= 1500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxApple = 11;
                    PlayerPrefs.SetInt("upgradeApple", 2);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(appleBox, 2);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 3)
            {
                if (StaticValue.diamonds >= 3000)
                {
                    PlayerPrefs.SetInt("upgradeApple", 3);
                    StaticValue.diamonds -= 3000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxApple = 10;
                    PlayerPrefs.SetInt("upgradeApple", 3);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(appleBox, 3);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 4)
            {
                if (StaticValue.diamonds >= 6000)
                {
                    PlayerPrefs.SetInt("upgradeApple", 4);
                    StaticValue.diamonds -= 6000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // At tier 4, maxApple reaches 9 for 6000 diamonds.
                    StaticValue.maxApple = 9;
                    PlayerPrefs.SetInt("upgradeApple", 4);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(appleBox, 4);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
        }
        else if (upgradeName == "superlucy")
        {
            if (index == 1)
            {
                // Super Lucy uses the same ladder, with maxSuperlucy = 5 + tier.
                if (StaticValue.diamonds >= 500)
                {
                    PlayerPrefs.SetInt("upgradeSuperLucy", 1);
                    StaticValue.diamonds -= 500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxSuperlucy = 6;
                    PlayerPrefs.SetInt("upgradeSuperLucy", 1);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(superLucyBox, 1);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 2)
            {
                if (StaticValue.diamonds >= 1500)
                {
                    PlayerPrefs.SetInt("upgradeSuperLucy", 2);
                    StaticValue.diamonds -= 1500;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxSuperlucy = 7;
                    PlayerPrefs.SetInt("upgradeSuperLucy", 2);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(superLucyBox, 2);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 3)
            {
                if (StaticValue.diamonds >= 3000)
                {
                    PlayerPrefs.SetInt("upgradeSuperLucy", 3);
                    StaticValue.diamonds -= 3000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    StaticValue.maxSuperlucy = 8;
                    PlayerPrefs.SetInt("upgradeSuperLucy", 3);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(superLucyBox, 3);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
            else if (index == 4)
            {
                if (StaticValue.diamonds >= 6000)
                {
                    PlayerPrefs.SetInt("upgradeSuperLucy", 4);
                    StaticValue.diamonds -= 6000;
                    PlayerPrefs.SetInt("diamonds", StaticValue.diamonds);
                    // The highest Super Lucy tier sets 9, matching its last popup text.
                    StaticValue.maxSuperlucy = 9;
                    PlayerPrefs.SetInt("upgradeSuperLucy", 4);
                    mc.diamondsTxt.text = StaticValue.diamonds.ToString();
                    setUpgradeLockIcon(superLucyBox, 4);
                }
                else
                {
                    Debug.Log("not enough diamonds...");
                }
            }
        }

        // Runs after every branch, including refused and unknown purchases, so the store label
        // always ends equal to StaticValue.diamonds.
        amountTxt.text = StaticValue.diamonds.ToString();
    }

    /// <summary>
    /// Applies a tier to a power-up box cumulatively. For each tier k from 1 up to upgradeIndex it
    /// destroys the UpgradeButtonk child of Boxk and, for k up to 3, the Lock_Icon child of the
    /// next box. Box1's lock is never touched. Tier 2, for example, removes UpgradeButton1 and
    /// UpgradeButton2 and the locks on Box2 and Box3. Tier 0 or a negative value does nothing.
    /// </summary>
    void setUpgradeLockIcon(GameObject obj, int upgradeIndex)
    {
        // The second value in the log is always the saved heart tier, whatever box is passed in.
        Debug.Log("upgrade index : " + upgradeIndex + "   " + PlayerPrefs.GetInt("upgradeHeart"));

        // All four boxes are looked up on every call. Each box a tier needs must exist, because
        // its lookup result is used without a null check: Box1 and Box2 from tier 1, Box3 from
        // tier 2, Box4 from tier 3.
        Transform box1 = obj.transform.FindChild("Box1");
        Transform box2 = obj.transform.FindChild("Box2");
        Transform box3 = obj.transform.FindChild("Box3");
        Transform box4 = obj.transform.FindChild("Box4");

        // The sprite update inside each block uses currentIcon, not obj, so callers must have
        // selected the power-up whose box they pass. The call repeats once per satisfied tier with
        // the full upgradeIndex; it only assigns sprites, so tier 3 runs it three times with the
        // same result as once.
        if (upgradeIndex >= 1)
        {
            Transform lockIcon = box2.FindChild("Lock_Icon");
            // The null checks let a tier be reapplied with no further effect once the children are
            // gone. Destroy completes at the end of the frame, so a second call in the same frame
            // still finds the child and destroys it again.
            if (lockIcon != null)
            {
                Destroy(lockIcon.gameObject);
            }

            Transform upgradeIcon = box1.FindChild("UpgradeButton1");
            if (upgradeIcon != null)
            {
                Destroy(upgradeIcon.gameObject);
            }

            // update store icon sprites...
            UpdateStoreIconSprites(currentIcon, upgradeIndex);
        }

        // Tier 2 clears the lock on Box3 and the buy button in Box2.
        if (upgradeIndex >= 2)
        {
            Transform lockIcon = box3.FindChild("Lock_Icon");
            if (lockIcon != null)
            {
                Destroy(lockIcon.gameObject);
            }

            Transform upgradeIcon = box2.FindChild("UpgradeButton2");
            if (upgradeIcon != null)
            {
                Destroy(upgradeIcon.gameObject);
            }

            // update store icon sprites...
            UpdateStoreIconSprites(currentIcon, upgradeIndex);
        }

        // Tier 3 reaches Box4, the last lock, which is as far as the shield ever goes.
        if (upgradeIndex >= 3)
        {
            Transform lockIcon = box4.FindChild("Lock_Icon");
            if (lockIcon != null)
            {
                Destroy(lockIcon.gameObject);
            }

            Transform upgradeIcon = box3.FindChild("UpgradeButton3");
            if (upgradeIcon != null)
            {
                Destroy(upgradeIcon.gameObject);
            }

            // update store icon sprites...
            UpdateStoreIconSprites(currentIcon, upgradeIndex);
        }

        // There is no fifth box, so tier 4 has no lock left to remove, only the buy button in
        // Box4.
        if (upgradeIndex >= 4)
        {
            Transform upgradeIcon = box4.FindChild("UpgradeButton4");
            if (upgradeIcon != null)
            {
                Destroy(upgradeIcon.gameObject);
            }

            // update store icon sprites...
            UpdateStoreIconSprites(currentIcon, upgradeIndex);
        }
    }

    /// <summary>
    /// Lights the first index slots of one power-up, building object names from the key. For tier k
    /// it finds the key followed by k and Icon and gives it the power-up's active sprite, then the
    /// key followed by Number and k and gives it activek. Key frog with index 2 touches frog1Icon,
    /// frogNumber1, frog2Icon and frogNumber2. GameObject.Find searches the whole scene and skips
    /// inactive objects, so names must be unique; a missing object is skipped. Each found object
    /// needs a SpriteRenderer.
    /// </summary>
    public void UpdateStoreIconSprites(string iconName, int index)
    {
        #region update icons...
        // update heart icons...
        if (iconName == "heart")
        {
            // The checks are separate ifs, not else-ifs, so index 4 updates all four slots and
            // index 0 or less updates none.
            if (index >= 1)
            {
                GameObject heart1 = GameObject.Find("heart1Icon");
                if (heart1 != null)
                {
                    // Only the active look is assigned here. Calling later with a lower index
                    // leaves the higher slots lit.
                    heart1.GetComponent<SpriteRenderer>().sprite = activeHeart;
                }

                GameObject heartNum1 = GameObject.Find("heartNumber1");
                if (heartNum1 != null)
                {
                    heartNum1.GetComponent<SpriteRenderer>().sprite = active1;
                }
            }
            if (index >= 2)
            {
                GameObject heart2 = GameObject.Find("heart2Icon");
                if (heart2 != null)
                {
                    heart2.GetComponent<SpriteRenderer>().sprite = activeHeart;
                }

                GameObject heartNum2 = GameObject.Find("heartNumber2");
                if (heartNum2 != null)
                {
                    heartNum2.GetComponent<SpriteRenderer>().sprite = active2;
                }
            }
            if (index >= 3)
            {
                GameObject heart3 = GameObject.Find("heart3Icon");
                if (heart3 != null)
                {
                    heart3.GetComponent<SpriteRenderer>().sprite = activeHeart;
                }

                GameObject heartNum3 = GameObject.Find("heartNumber3");
                if (heartNum3 != null)
                {
                    heartNum3.GetComponent<SpriteRenderer>().sprite = active3;
                }
                
            }
            if (index >= 4)
            {
                GameObject heart4 = GameObject.Find("heart4Icon");
                if (heart4 != null)
                {
                    heart4.GetComponent<SpriteRenderer>().sprite = activeHeart;
                }

                GameObject heartNum4 = GameObject.Find("heartNumber4");
                if (heartNum4 != null)
                {
                    heartNum4.GetComponent<SpriteRenderer>().sprite = active4;
                }
            }
        }

        // update redbull icons...
        if (iconName == "redbull")
        {
            // Red Bull names use the lowercase key, such as redbull1Icon and redbullNumber1.
            if (index >= 1)
            {
                GameObject item1 = GameObject.Find("redbull1Icon");
                if (item1 != null)
                {
                    item1.GetComponent<SpriteRenderer>().sprite = activeRedbull;
                }

                GameObject item1Num = GameObject.Find("redbullNumber1");
                if (item1Num != null)
                {
                    item1Num.GetComponent<SpriteRenderer>().sprite = active1;
                }
            }
            // Tier 2 adds redbull2Icon and the second number badge on top of the tier 1 slot.
            if (index >= 2)
            {
                GameObject item2 = GameObject.Find("redbull2Icon");
                if (item2 != null)
                {
                    item2.GetComponent<SpriteRenderer>().sprite = activeRedbull;
                }

                GameObject item2Num = GameObject.Find("redbullNumber2");
                if (item2Num != null)
                {
                    item2Num.GetComponent<SpriteRenderer>().sprite = active2;
                }
            }
            if (index >= 3)
            {
                GameObject item3 = GameObject.Find("redbull3Icon");
                if (item3 != null)
                {
                    item3.GetComponent<SpriteRenderer>().sprite = activeRedbull;
                }

                GameObject item3Num = GameObject.Find("redbullNumber3");
                if (item3Num != null)
                {
                    item3Num.GetComponent<SpriteRenderer>().sprite = active3;
                }

            }
            if (index >= 4)
            {
                GameObject item4 = GameObject.Find("redbull4Icon");
                if (item4 != null)
                {
                    item4.GetComponent<SpriteRenderer>().sprite = activeRedbull;
                }

                GameObject item4Num = GameObject.Find("redbullNumber4");
                if (item4Num != null)
                {
                    item4Num.GetComponent<SpriteRenderer>().sprite = active4;
                }
            }
        }

        // update fire fly icons...
        if (iconName == "firefly")
        {
            // Firefly slots follow the same pattern, with activeFirefly as the icon sprite.
            if (index >= 1)
            {
                GameObject item1 = GameObject.Find("firefly1Icon");
                if (item1 != null)
                {
                    item1.GetComponent<SpriteRenderer>().sprite = activeFirefly;
                }

                GameObject item1Num = GameObject.Find("fireflyNumber1");
                if (item1Num != null)
                {
                    item1Num.GetComponent<SpriteRenderer>().sprite = active1;
                }
            }
            if (index >= 2)
            {
                GameObject item2 = GameObject.Find("firefly2Icon");
                if (item2 != null)
                {
                    item2.GetComponent<SpriteRenderer>().sprite = activeFirefly;
                }

                GameObject item2Num = GameObject.Find("fireflyNumber2");
                if (item2Num != null)
                {
                    item2Num.GetComponent<SpriteRenderer>().sprite = active2;
                }
            }
            if (index >= 3)
            {
                GameObject item3 = GameObject.Find("firefly3Icon");
                if (item3 != null)
                {
                    item3.GetComponent<SpriteRenderer>().sprite = activeFirefly;
                }

                GameObject item3Num = GameObject.Find("fireflyNumber3");
                if (item3Num != null)
                {
                    item3Num.GetComponent<SpriteRenderer>().sprite = active3;
                }
            }
            // The fourth firefly slot lights only after a tier 4 purchase or a saved tier of 4.
            if (index >= 4)
            {
                GameObject item4 = GameObject.Find("firefly4Icon");
                if (item4 != null)
                {
                    item4.GetComponent<SpriteRenderer>().sprite = activeFirefly;
                }

                GameObject item4Num = GameObject.Find("fireflyNumber4");
                if (item4Num != null)
                {
                    item4Num.GetComponent<SpriteRenderer>().sprite = active4;
                }
            }
        }
        #endregion

        // update shield icons...
        if (iconName == "shield")
        {
            // Shield stops at three slots, matching its three purchasable tiers. Index 4 changes
            // nothing beyond slot 3.
            if (index >= 1)
            {
                GameObject item1 = GameObject.Find("shield1Icon");
                if (item1 != null)
                {
                    item1.GetComponent<SpriteRenderer>().sprite = activeShield;
                }

                GameObject item1Num = GameObject.Find("shieldNumber1");
                if (item1Num != null)
                {
                    item1Num.GetComponent<SpriteRenderer>().sprite = active1;
                }
            }
            if (index >= 2)
            {
                GameObject item2 = GameObject.Find("shield2Icon");
                if (item2 != null)
                {
                    item2.GetComponent<SpriteRenderer>().sprite = activeShield;
                }

                GameObject item2Num = GameObject.Find("shieldNumber2");
                if (item2Num != null)
                {
                    item2Num.GetComponent<SpriteRenderer>().sprite = active2;
                }
            }
            if (index >= 3)
            {
                GameObject item3 = GameObject.Find("shield3Icon");
                if (item3 != null)
                {
                    item3.GetComponent<SpriteRenderer>().sprite = activeShield;
                }

                GameObject item3Num = GameObject.Find("shieldNumber3");
                if (item3Num != null)
                {
                    item3Num.GetComponent<SpriteRenderer>().sprite = active3;
                }
            }
        }

        // update cat icons...
        if (iconName == "cat")
        {
            // Cat slots use activeCat and the shared number badges.
            if (index >= 1)
            {
                GameObject item1 = GameObject.Find("cat1Icon");
                if (item1 != null)
                {
                    item1.GetComponent<SpriteRenderer>().sprite = activeCat;
                }

                GameObject item1Num = GameObject.Find("catNumber1");
                if (item1Num != null)
                {
                    item1Num.GetComponent<SpriteRenderer>().sprite = active1;
                }
            }
            if (index >= 2)
            {
                GameObject item2 = GameObject.Find("cat2Icon");
                if (item2 != null)
                {
                    item2.GetComponent<SpriteRenderer>().sprite = activeCat;
                }

                GameObject item2Num = GameObject.Find("catNumber2");
                if (item2Num != null)
                {
                    item2Num.GetComponent<SpriteRenderer>().sprite = active2;
                }
            }
            if (index >= 3)
            {
                GameObject item3 = GameObject.Find("cat3Icon");
                if (item3 != null)
                {
                    item3.GetComponent<SpriteRenderer>().sprite = activeCat;
                }

                GameObject item3Num = GameObject.Find("catNumber3");
                if (item3Num != null)
                {
                    item3Num.GetComponent<SpriteRenderer>().sprite = active3;
                }
            }
            // The fourth cat slot corresponds to the 8000-diamond tier.
            if (index >= 4)
            {
                GameObject item4 = GameObject.Find("cat4Icon");
                if (item4 != null)
                {
                    item4.GetComponent<SpriteRenderer>().sprite = activeCat;
                }

                GameObject item4Num = GameObject.Find("catNumber4");
                if (item4Num != null)
                {
                    item4Num.GetComponent<SpriteRenderer>().sprite = active4;
                }
            }
        }

        // update frog icons...
        if (iconName == "frog")
        {
            // Frog slots use activeFrog; the names run from frog1Icon to frog4Icon.
            if (index >= 1)
            {
                GameObject item1 = GameObject.Find("frog1Icon");
                if (item1 != null)
                {
                    item1.GetComponent<SpriteRenderer>().sprite = activeFrog;
                }

                GameObject item1Num = GameObject.Find("frogNumber1");
                if (item1Num != null)
                {
                    item1Num.GetComponent<SpriteRenderer>().sprite = active1;
                }
            }
            if (index >= 2)
            {
                GameObject item2 = GameObject.Find("frog2Icon");
                if (item2 != null)
                {
                    item2.GetComponent<SpriteRenderer>().sprite = activeFrog;
                }

                GameObject item2Num = GameObject.Find("frogNumber2");
                if (item2Num != null)
                {
                    item2Num.GetComponent<SpriteRenderer>().sprite = active2;
                }
            }
            if (index >= 3)
            {
                GameObject item3 = GameObject.Find("frog3Icon");
                if (item3 != null)
                {
                    item3.GetComponent<SpriteRenderer>().sprite = activeFrog;
                }

                GameObject item3Num = GameObject.Find("frogNumber3");
                if (item3Num != null)
                {
                    item3Num.GetComponent<SpriteRenderer>().sprite = active3;
                }
            }
            if (index >= 4)
            {
                GameObject item4 = GameObject.Find("frog4Icon");
                if (item4 != null)
                {
                    item4.GetComponent<SpriteRenderer>().sprite = activeFrog;
                }

                GameObject item4Num = GameObject.Find("frogNumber4");
                if (item4Num != null)
                {
                    item4Num.GetComponent<SpriteRenderer>().sprite = active4;
                }
            }
        }

        // update apple icons...
        if (iconName == "apple")
        {
            // Apple slots use activeApple; the names run from apple1Icon to apple4Icon.
            if (index >= 1)
            {
                GameObject item1 = GameObject.Find("apple1Icon");
                if (item1 != null)
                {
                    item1.GetComponent<SpriteRenderer>().sprite = activeApple;
                }

                GameObject item1Num = GameObject.Find("appleNumber1");
                if (item1Num != null)
                {
                    item1Num.GetComponent<SpriteRenderer>().sprite = active1;
                }
            }
            if (index >= 2)
            {
                GameObject item2 = GameObject.Find("apple2Icon");
                if (item2 != null)
                {
                    item2.GetComponent<SpriteRenderer>().sprite = activeApple;
                }

                GameObject item2Num = GameObject.Find("appleNumber2");
                if (item2Num != null)
                {
                    item2Num.GetComponent<SpriteRenderer>().sprite = active2;
                }
            }
            if (index >= 3)
            {
                GameObject item3 = GameObject.Find("apple3Icon");
                if (item3 != null)
                {
                    item3.GetComponent<SpriteRenderer>().sprite = activeApple;
                }

                GameObject item3Num = GameObject.Find("appleNumber3");
                if (item3Num != null)
                {
                    item3Num.GetComponent<SpriteRenderer>().sprite = active3;
                }
            }
            if (index >= 4)
            {
                GameObject item4 = GameObject.Find("apple4Icon");
                if (item4 != null)
                {
                    item4.GetComponent<SpriteRenderer>().sprite = activeApple;
                }

                GameObject item4Num = GameObject.Find("appleNumber4");
                if (item4Num != null)
                {
                    item4Num.GetComponent<SpriteRenderer>().sprite = active4;
                }
            }
        }

        // update super lucy icons...
        if (iconName == "superlucy")
        {
            // The key superlucy stays lower case in the names, so the scene objects must be called
            // superlucy1Icon, superlucyNumber1 and so on, not use the field capitalisation.
            if (index >= 1)
            {
                GameObject item1 = GameObject.Find("superlucy1Icon");
                if (item1 != null)
                {
                    item1.GetComponent<SpriteRenderer>().sprite = activeSuperLucy;
                }

                GameObject item1Num = GameObject.Find("superlucyNumber1");
                if (item1Num != null)
                {
                    item1Num.GetComponent<SpriteRenderer>().sprite = active1;
                }
            }
            if (index >= 2)
            {
                GameObject item2 = GameObject.Find("superlucy2Icon");
                if (item2 != null)
                {
                    item2.GetComponent<SpriteRenderer>().sprite = activeSuperLucy;
                }

                GameObject item2Num = GameObject.Find("superlucyNumber2");
                if (item2Num != null)
                {
                    item2Num.GetComponent<SpriteRenderer>().sprite = active2;
                }
            }
            if (index >= 3)
            {
                GameObject item3 = GameObject.Find("superlucy3Icon");
                if (item3 != null)
                {
                    item3.GetComponent<SpriteRenderer>().sprite = activeSuperLucy;
                }

                GameObject item3Num = GameObject.Find("superlucyNumber3");
                if (item3Num != null)
                {
                    item3Num.GetComponent<SpriteRenderer>().sprite = active3;
                }
            }
            if (index >= 4)
            {
                // The last slot of the last power-up; after this the method returns without
                // touching any other power-up's sprites.
                GameObject item4 = GameObject.Find("superlucy4Icon");
                if (item4 != null)
                {
                    item4.GetComponent<SpriteRenderer>().sprite = activeSuperLucy;
                }

                GameObject item4Num = GameObject.Find("superlucyNumber4");
                if (item4Num != null)
                {
                    item4Num.GetComponent<SpriteRenderer>().sprite = active4;
                }
            }
        }
    }
}
