/*
 * Keeps the score in one static field, so GameScore and ResultScore share it across scenes. The
 * value is stored offset by 65535, so a score of 10 is held as 65545.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    static private int score;
    static private int ADDITIONAL_NUM = 65535;

    protected int scoreValue
    {
        get
        {
            return score - ADDITIONAL_NUM;
        }
        set
        {
            score = value + ADDITIONAL_NUM;
        }
    }
}
