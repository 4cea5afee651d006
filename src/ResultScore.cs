/*
 * Shows the final score with a counting-up animation and dropping coins. It saves a new high score
 * and reports it to the native plugin. It also adds the score to the saved coin total for the
 * shop.
 */
using UnityEngine;
using System;

public class ResultScore : Score
{
    public GameObject coinPrefab;
    public GUITexture newRecordTexture;
    public GUITexture noNewRecordTexture;
    private GUIText scoreText;
    private float coinDropInterval = 0.021F;
    private float lastDropTime;
    private long dropCount;

    // Use this for initialization
    void Start()
    {
        scoreText = GetComponent<GUIText>();

        // A missing HighScore entry reads as 0, so any positive first score counts as a new
        // record.
        int highScore = PlayerPrefs.GetInt("HighScore");
        if (scoreValue > highScore)
        {
            PlayerPrefs.SetInt("HighScore", scoreValue);
            PlayerPrefs.Save();

            NativePlugin.ReportScore(scoreValue);

            // display "new record" logo
            newRecordTexture.enabled = true;
            noNewRecordTexture.enabled = false;
        }

        int coins = PlayerPrefs.GetInt("Coins");
        // Every game adds its full score to the spendable coin total that ShopItemPad deducts
        // from.
        coins += scoreValue;
        PlayerPrefs.SetInt("Coins", coins);
        PlayerPrefs.Save();
    }

    // Update is called once per frame
    void Update()
    {
        // The animation stops once the displayed count reaches the final score.
        if (dropCount >= scoreValue)
        {
            return;
        }
        
        // The step grows with the count, and the integer Random.Range excludes its maximum. For
        // example, at a count of 600 each frame adds 11 to 19, while counts up to 50 go up by 1.
        if (dropCount > 1000)
        {
            dropCount += UnityEngine.Random.Range(21, 50);
        }
        else if (dropCount > 500)
        {
            dropCount += UnityEngine.Random.Range(11, 20);
        }
        else if (dropCount > 100)
        {
            dropCount += UnityEngine.Random.Range(5, 8);
        }
        else if (dropCount > 50)
        {
            dropCount += UnityEngine.Random.Range(2, 5);
        }
        else
        {
            dropCount++;
        }

        // The clamp keeps the last large step from overshooting the final score.
        dropCount = Math.Min(dropCount, scoreValue);
        scoreText.text = dropCount.ToString("00000");
        
        // The first 20 counts drop a coin every frame, and after that a coin drops at most once
        // per 0.021 s.
        if (dropCount <= 20 || Time.time > lastDropTime + coinDropInterval)
        {
            GameObject coin = Instantiate(coinPrefab) as GameObject;
            coin.transform.position = new Vector3(UnityEngine.Random.Range(-1.5F, 1.5F), 6.0F, UnityEngine.Random.Range(-2.0F, -3.5F));
            lastDropTime = Time.time;
        }
    }
}
