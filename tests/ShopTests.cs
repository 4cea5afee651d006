/*
 * Buys upgrades in the shop and checks the price paid, the saved level, the coin text and the
 * level icons, plus refused buys and where the coin text sits at two screen shapes.
 */
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    [Theory]
    [InlineData("Heart", 1000, "3000", "showAlertLevelUpProperty1", "upgrade_life_text_1")]
    [InlineData("Jump", 3000, "9000", "showAlertLevelUpProperty2", "upgrade_jump_text_1")]
    [InlineData("SuperCoin", 5000, "15000", "showAlertLevelUpProperty3", "upgrade_supercoin_text_1")]
    public void BuyingPaysTheShownPriceAndRaisesTheLevel(string item, int price, string nextPrice, string alert, string name)
    {
        // Starting with exactly the price leaves 0 coins. Each next price is three times the first
        // (1000 to 3000), and the level-2 icon turns on.
        Launch("Title", ("Coins", price));
        Run("tap ShopPad", "tap " + item);

        Assert.Equal(1, Count("NativeCodeShop." + alert + "()"));
        Assert.Equal((0, 2), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt(item == "Heart" ? "HeartLevel" : item + "Level")));
        Assert.Equal("000000", Get<GUIText>("ShopCoins").text);
        Assert.Equal(nextPrice, Get<GUIText>(item + "/Price").text);
        Assert.Equal(name, Get<GUITexture>(item + "/Name").texture.name);
        Assert.Equal("upgrade_lv_on", Get<GUITexture>(item + "/Level2").texture.name);
        Assert.Null(Get<GUITexture>(item + "/Level3").texture);
    }

    [Fact]
    public void ShortCoinsAreRefusedAndTheTopLevelShowsTheBar()
    {
        // 2999 is one short of Heart's level-2 price of 3000, and JumpLevel 3 is the top, so both
        // taps are refused and nothing is saved.
        Launch("Shop", ("Coins", 2999), ("HeartLevel", 2), ("JumpLevel", 3));
        Run("tap Heart", "tap Jump");

        Assert.Equal(1, Count("NativeCodeShop.showAlertErrorCoin()"));
        Assert.Equal(1, Count("NativeCodeShop.showAlertErrorLevel()"));
        Assert.Equal((2999, 2, 3), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("HeartLevel"), PlayerPrefs.GetInt("JumpLevel")));
        Assert.Equal("002999", Get<GUIText>("ShopCoins").text);
        Assert.False(Get<GUIText>("Jump/Price").enabled);
        Assert.True(Get<GUITexture>("Jump/Bar").enabled);
        Assert.Equal("upgrade_jump_text_2", Get<GUITexture>("Jump/Name").texture.name);
        Assert.Equal("upgrade_lv_on", Get<GUITexture>("Jump/Level3").texture.name);
    }

    [Theory]
    [InlineData(800, 600, 0.5F)]
    [InlineData(1136, 640, 0.3676F)]
    public void ShopCoinsTextFollowsTheScreenShape(int width, int height, float x)
    {
        // The screen is set before loading, since the coin text's x follows the screen shape.
        Engine.SetScreen(width, height);
        Launch("Shop");

        Assert.Equal(x, GameObject.Find("ShopCoins").transform.position.x, 3);
    }
}
