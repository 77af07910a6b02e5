/*
 * Shows a score of this object's z times the camera multiplier, and keeps the previous score while
 * z is negative.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    private int score = 0;
    public Text txt;

    void Update()
    {
        var position = transform.position;
        if (position.z >= 0)
        {
            score = (int)(transform.position.z * Cameramover.multiplier);
        }
        txt.text = "Score : " + score;
    }
}
