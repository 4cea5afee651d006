/*
 * Shows and counts the in-game coin score, which is stored in the static field shared through
 * Score. It briefly enlarges the coin icon on each point. It also fires the LevelUP blink and a
 * sound when a score crosses the next level threshold from Level.
 */
using UnityEngine;

public class GameScore : Score
{
    public GUITexture scoreCoin;
    public float exCoinTime;
    public AudioClip levelUpSound;

    private GUIText scoreText;
    private Rect originalPixelInset;
    private Rect exPixelInset;
    private float exCoinStartTime;

    private static float nativeTextRatio = 0.666666f;

    // Use this for initialization
    void Awake()
    {
        // The score is static and shared with other Score subclasses, so it must be reset to zero
        // here when a game begins.
        scoreValue = 0;
    }

    void Start()
    {
        scoreText = GetComponent<GUIText>();

        originalPixelInset = scoreCoin.pixelInset;
        // The enlarged icon is 20% bigger and keeps the same corner position.
        exPixelInset = new Rect(originalPixelInset.x, originalPixelInset.y, originalPixelInset.width * 1.2F, originalPixelInset.height * 1.2F);

        float screenRatio = (float)Screen.height / (float)Screen.width;
        Vector3 localScale = transform.localScale;

        localScale.x *= screenRatio / nativeTextRatio;
        transform.localScale = localScale;
    }

    // Update is called once per frame
    void Update()
    {
        scoreText.text = scoreValue.ToString("00000");

        // Restores the normal icon once exCoinTime seconds have passed since the last Increment.
        if (Time.time - exCoinStartTime > exCoinTime)
        {
            scoreCoin.pixelInset = originalPixelInset;
        }
    }

    public void Increment()
    {
        int nextLevelScore;
        int score = 0;

        lock (this)
        {
            // get nextLevelScore just before increment the scoreValue
            score = scoreValue;
            // The threshold is read before the increment. For example, a score of 199 has a next
            // threshold of 200, and after the increment 200 >= 200 triggers a level up.
            nextLevelScore = Level.getNextLevelScore(score);

            score++;
            scoreValue = score;
        }

        // A threshold of 0 means the score has passed the last threshold, so no more level ups
        // happen.
        if (nextLevelScore != 0 && score >= nextLevelScore)
        {
            // level up!!
            LevelUP levelUP = GameObject.Find("/LevelUP").GetComponent<LevelUP>();
            levelUP.blink();

            AudioSource audioSource = GetComponent<AudioSource>();
            audioSource.PlayOneShot(levelUpSound);
        }

        scoreCoin.pixelInset = exPixelInset;
        exCoinStartTime = Time.time;
    }

    public int CurrentLevel()
    {
        return Level.getLevel(scoreValue);
    }
}
