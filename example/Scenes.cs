// The host's part, in place of the Unity scenes: each scene's objects, made from the scripts' own components as the
// scene would hold them. Textures are blank placeholders; sounds are only names.
using UnityEngine;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.AddScene("Title", Title);
        Engine.AddScene("Help", () => { Engine.Add<HelpScene>(Engine.Make("HelpScene")); Pad<TitlePad>("TitlePad", 0); });
        Engine.AddScene("Shop", Shop);
        Engine.AddScene("Result", Result);
        Engine.AddScene("GameScene", Game);
        // Each blank texture carries its own name, so show can print it.
        foreach (string name in new[] { "upgrade_life_text_1", "upgrade_life_text_2", "upgrade_jump_text_1", "upgrade_jump_text_2",
            "upgrade_supercoin_text_1", "upgrade_supercoin_text_2", "upgrade_lv_on" })
        {
            Engine.Asset(name, new Texture { name = name });
        }
    }

    /// <summary>A pad in a row of slots along the bottom of the 1136x640 screen, one row up per row.</summary>
    static GameObject Pad<T>(string name, int slot, int row = 0, GameObject parent = null) where T : TouchPad, new()
    {
        GUITexture texture = Image(name, true, parent);
        // For example, slot 2 in row 1 gives (460, 170, 200, 100). Slots 220 apart leave 20 px
        // gaps, and slot 4 ends at 1100, inside the 1136 width.
        texture.pixelInset = new Rect(20 + slot * 220, 20 + row * 150, 200, 100);
        Engine.Add<T>(texture.gameObject);
        return texture.gameObject;
    }

    static GUITexture Image(string name, bool shown, GameObject parent = null)
    {
        GUITexture texture = Engine.Add<GUITexture>(Engine.Make(name, parent));
        texture.enabled = shown;
        return texture;
    }

    /// <summary>
    /// For GUIText, x and y are a normalized screen position. The default places the text near the
    /// top middle.
    /// </summary>
    static GUIText Text(string name, string text, GameObject parent = null, float x = 0.5F, float y = 0.9F)
    {
        GUIText t = Engine.Add<GUIText>(Engine.Make(name, parent, x, y));
        t.text = text;
        return t;
    }

    static AudioClip Sound(string name) => new AudioClip { name = name };

    static void Title()
    {
        Engine.Add<TitleScene>(Engine.Make("TitleScene"));
        Engine.Add<HighScore>(Text("HighScore", "").gameObject);
        Pad<StartPad>("StartPad", 0);
        Pad<HelpPad>("HelpPad", 1);
        Pad<ShopPad>("ShopPad", 2);
        Pad<RankingPad>("RankingPad", 3);
        Pad<AppsPad>("AppsPad", 4);
        Engine.Add<box>(Engine.Make("box", null, 30));
    }

    static void Shop()
    {
        Engine.Add<ShopScene>(Engine.Make("ShopScene"));
        GUIText coins = Text("ShopCoins", "");
        ShopCoins shopCoins = Engine.Add<ShopCoins>(coins.gameObject);
        Engine.Add<ShopCoinTextFixer>(coins.gameObject);
        string[] prices = { "1000", "3000", "5000" };
        for (int i = 0; i < 3; i++)
        {
            // Each ShopItemType value from 0 to 2 gives its own object and its price at the same
            // index. Insets start at 20, 390 and 760, and each is 350 wide.
            GameObject g = Engine.Make(((ShopItemType)i).ToString());
            Engine.Add<GUITexture>(g).pixelInset = new Rect(20 + i * 370, 250, 350, 250);
            ShopItemPad item = Engine.Add<ShopItemPad>(g);
            item.type = (ShopItemType)i;
            item.level2Texture = Image("Level2", true, g);
            item.level3Texture = Image("Level3", true, g);
            item.itemNameTexture = Image("Name", true, g);
            item.requireCoinsText = Text("Price", prices[i], g, 0, 0);
            item.barTexture = Image("Bar", false, g);
            item.shopCoins = shopCoins;
        }
        Pad<TitlePad>("TitlePad", 0);
    }

    static void Result()
    {
        Engine.Add<ResultScene>(Engine.Make("ResultScene"));
        GameObject coin = Engine.Prefab("ResultCoin");
        Engine.Add<ResultCoin>(coin).coinSound = Sound("coin");
        Engine.Add<AudioSource>(coin);
        Engine.Add<Rigidbody>(coin);
        // The floor top is at y 0 and it is 10 deep around z -2.75. It catches coins that
        // ResultScore drops at x -1.5 to 1.5 and z -2 to -3.5.
        Engine.Box<Collider>(coin, 0.5F, 0.2F, 0.5F);
        GameObject score = Text("Score", "00000").gameObject;
        ResultScore result = Engine.Add<ResultScore>(score);
        result.coinPrefab = coin;
        // New Record starts hidden and No New Record starts shown. ResultScore swaps them on a new
        // record.
        result.newRecordTexture = Image("NewRecord", false, score);
        result.noNewRecordTexture = Image("NoNewRecord", true, score);
        Engine.Box<Collider>(Engine.Make("Floor", null, 0, -0.5F, -2.75F), 10, 1, 10);
        Pad<RetryPad>("RetryPad", 0);
        Pad<TitlePad>("TitlePad", 1);
        Pad<RankingPad>("RankingPad", 2);
    }
}
