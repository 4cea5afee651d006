/*
 * Shows one shop upgrade, either Heart, Jump or SuperCoin, and sells its next level for saved
 * coins. The saved level runs from 1 up to 3. Buy checks the level cap and the coin balance, then
 * deducts the price and saves the new level. After that it refreshes the shared coin counter and
 * this pad's textures, then shows a per-type alert. The price is read from the on-screen text that
 * updateLevel writes.
 */
using UnityEngine;

public class ShopItemPad : TouchPad
{
    public ShopItemType type;
    public GUITexture level2Texture;
    public GUITexture level3Texture;
    public GUITexture itemNameTexture;
    public GUIText requireCoinsText;
    public GUITexture barTexture;
    public ShopCoins shopCoins;

    protected override void Start()
    {
        base.Start();
        updateLevel();
    }

    protected override void OnTouch(Touch touch)
    {
        if (touch.phase != TouchPhase.Ended)
        {
            return;
        }

        Buy();
    }

    void Buy()
    {
        string key = null;
        if (type == ShopItemType.Heart)
        {
            key = "HeartLevel";
        }
        else if (type == ShopItemType.Jump)
        {
            key = "JumpLevel";
        }
        else if (type == ShopItemType.SuperCoin)
        {
            key = "SuperCoinLevel";
        }
        // Returns here for any other item type, so nothing is charged.
        if (key == null)
        {
            return;
        }

        // An upgrade never bought reads as level 1.
        int level = PlayerPrefs.GetInt(key, 1);
        if (level >= 3)
        {
            // error alert
            NativePlugin.ShowAlertErrorLevel();
            // already 3rd level
            return;
        }

        // The displayed price text is the price charged. At level 1 this is whatever text the
        // scene holds, and at levels 2 and up it is the value set by updateLevel. The text must be
        // a plain integer or parsing throws.
        int requireCoins = int.Parse(requireCoinsText.text);
        int coins = PlayerPrefs.GetInt("Coins");
        if (coins < requireCoins)
        {
            // error alert
            NativePlugin.ShowAlertErrorCoin();
            return;
        }

        coins -= requireCoins;

        PlayerPrefs.SetInt("Coins", coins);
        // update level
        PlayerPrefs.SetInt(key, ++level);
        PlayerPrefs.Save();

        // The refresh runs after Save, so the counter and the price text show the new values.
        shopCoins.updateCoins();
        updateLevel();

        if (type == ShopItemType.Heart)
        {
            NativePlugin.ShowAlertLevelUpProperty1();
        }
        else if (type == ShopItemType.Jump)
        {
            NativePlugin.ShowAlertLevelUpProperty2();
        }
        else if (type == ShopItemType.SuperCoin)
        {
            NativePlugin.ShowAlertLevelUpProperty3();
        }
    }

    /// <summary>
    /// Sets the name texture, price and level lights from the saved level. Level 1 keeps the
    /// scene's defaults, and level 2 shows the next price, for example 3000 for Heart. Level 3
    /// hides the price and shows the max bar.
    /// </summary>
    void updateLevel()
    {
        int level = 0;
        if (type == ShopItemType.Heart)
        {
            level = PlayerPrefs.GetInt("HeartLevel", 1);
            if (level == 2)
            {
                itemNameTexture.texture = Resources.Load("upgrade_life_text_1") as Texture;
                requireCoinsText.text = "3000";
            }
            else if (level == 3)
            {
                // max
                itemNameTexture.texture = Resources.Load("upgrade_life_text_2") as Texture;
                requireCoinsText.enabled = false;
                barTexture.enabled = true;
            }
        }
        else if (type == ShopItemType.Jump)
        {
            level = PlayerPrefs.GetInt("JumpLevel", 1);
            if (level == 2)
            {
                itemNameTexture.texture = Resources.Load("upgrade_jump_text_1") as Texture;
                requireCoinsText.text = "9000";
            }
            else if (level == 3)
            {
                // max
                itemNameTexture.texture = Resources.Load("upgrade_jump_text_2") as Texture;
                requireCoinsText.enabled = false;
                barTexture.enabled = true;
            }
        }
        else if (type == ShopItemType.SuperCoin)
        {
            level = PlayerPrefs.GetInt("SuperCoinLevel", 1);
            if (level == 2)
            {
                itemNameTexture.texture = Resources.Load("upgrade_supercoin_text_1") as Texture;
                requireCoinsText.text = "15000";
            }
            else if (level == 3)
            {
                // max
                itemNameTexture.texture = Resources.Load("upgrade_supercoin_text_2") as Texture;
                requireCoinsText.enabled = false;
                barTexture.enabled = true;
            }
        }

        // Lights are cumulative, so level 3 turns on both the second and third indicators. A level
        // that stays 0 for an unknown type lights neither.
        if (level >= 2)
        {
            level2Texture.texture = Resources.Load("upgrade_lv_on") as Texture;
        }
        
        if (level >= 3)
        {
            level3Texture.texture = Resources.Load("upgrade_lv_on") as Texture;
        }
    }
}
