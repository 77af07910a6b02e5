/*
 * Each frame moves this camera by a fixed offset, scaled by a shared multiplier, and shows a
 * game-over message when the target object strays too far from it along z.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cameramover : MonoBehaviour
{
    public static float multiplier = 1.0f;
    public Text txt;
    public Vector3 offset;
    [Range(1f, 10f)]
    public float rate = 1.0f;
    public GameObject gameOverText;
    public GameObject target;
    void Update()
    {
        var position = target.transform.position;
        transform.position += offset * Time.deltaTime * multiplier;
        // The tiny lerp factor makes the multiplier creep very slowly toward 100; Playercontroller
        // and Score read this static value.
        multiplier = Mathf.Lerp(multiplier, 100f, rate * Time.deltaTime * 0.0001f);
        // Game over triggers when the target is more than 5 units behind or more than 100 units
        // ahead of the camera.
        if (position.z - transform.position.z < -5 ||
            position.z - transform.position.z > 100)
        {
            txt.text = "Game over";
            gameOverText.SetActive(true);
        }
    }
}
