using UnityEngine;

public class ShopCoins : MonoBehaviour
{
    void Start()
    {
        updateCoins();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void updateCoins()
    {
        int coins = PlayerPrefs.GetInt("Coins");
        // Padded to six digits: 42 shows "000042".
        guiText.text = coins.ToString("000000");
    }
}
