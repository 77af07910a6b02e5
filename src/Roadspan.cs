/*
 * Each frame places this object at (posx, 0, 0), then moves posx 0.1 further negative.
 */
using UnityEngine;

public class Roadspan : MonoBehaviour
{
    float posx = -3;
    void Update()
    {

        Transform roadS = GetComponent<Transform>();
        Vector3 spanOrigin = new Vector3(posx, 0, 0);
        roadS.position = spanOrigin;
        posx = posx - 0.1f;
    }


}
