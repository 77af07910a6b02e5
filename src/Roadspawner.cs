/*
 * Builds an endless track by repeatedly placing road pieces along z, with mountain props on both
 * sides. Start runs both spawners every 0.1 seconds, and each spawner advances its own z cursor,
 * so pieces line up one after another.
 */
using UnityEngine;

public class Roadspawner : MonoBehaviour
{
    public GameObject road1;
    public GameObject road2;
    public GameObject roadbroken;
    public GameObject mountain1;
    /// <summary>
    /// The next road piece goes at this z; the left and right mountain rows keep their own cursors.
    /// </summary>
    float zPosition = 0f;
    private float zPositionleft;
    private float zPositionright;
    void Start()
    {
        InvokeRepeating("spawnRoad", 0f, 0.1f);
        InvokeRepeating("spawnMountain", 0f, 0.1f);
    }
    void spawnRoad()
    {
        Quaternion Rotation = Quaternion.Euler(-90, 0, 0);
        int prob;
        prob = Random.Range(0, 100);
        // A roll of 0–80 spawns a road; otherwise the cursor skips a 5.02 gap. The zPosition == 0
        // check forces the first piece, so the track never starts with a gap.
        if (prob <= 80 || zPosition == 0f)
        {
            Vector3 spawnPosition = new Vector3(0.0f, 0.0f, zPosition);
            GameObject road;
            // The variant reuses the same roll: 66–80 gives road1, 33–65 roadbroken, and 0–32
            // road2. A forced first piece with a roll above 80 gets road1.
            if (prob >= 66)
            {
                road = Instantiate(road1, spawnPosition, Rotation);
            }
            else if (prob >= 33)
            {
                road = Instantiate(roadbroken, spawnPosition, Rotation);
            }
            else
            {
                road = Instantiate(road2, spawnPosition, Rotation);
            }
            // A fresh roll mirrors the piece: 66–99 flips y, 33–65 flips x, and below 33 keeps it
            // unchanged.
            prob = Random.Range(0, 100);
            float x = road.transform.localScale.x;
            if (prob >= 66)
            {
                Vector3 scale = new Vector3(x, -x, x);
                road.transform.localScale = scale;
            }
            else if (prob >= 33)
            {
                Vector3 scale = new Vector3(-x, x, x);
                road.transform.localScale = scale;
            }
            // Pieces spawn 11.02 apart, for example at z 0, 11.02 and 22.04.
            zPosition += 11.02f;
        }
        else
        {
            zPosition += 5.02f;
        }
    }
    void spawnMountain()
    {
        mountainright();
        mountainleft();
    }
    void mountainleft()
    {
        Vector3 mountainpos = new Vector3(-9f, 0, zPositionleft);
        // Left mountains get a z rotation of 205–210 degrees, a scale of 150–250 and a spacing of
        // 6–9.
        float rotZ = Random.Range(205f, 210f);
        Quaternion rot = Quaternion.Euler(-90, 0, rotZ);
        GameObject mountain = Instantiate(mountain1, mountainpos, rot);
        float scale = Random.Range(150f, 250f);
        mountain.transform.localScale = new Vector3(scale, scale, scale);
        zPositionleft += Random.Range(6f, 9f);
    }
    void mountainright()
    {
        Vector3 mountainpos = new Vector3(9.2f, 0, zPositionright);
        // Right mountains use wider ranges: a rotation of 310–350 degrees and a scale of 150–300.
        float rotZ = Random.Range(310f, 350f);
        Quaternion rot = Quaternion.Euler(-90, 0, rotZ);
        GameObject mountain = Instantiate(mountain1, mountainpos, rot);
        float scale = Random.Range(150f, 300f);
        mountain.transform.localScale = new Vector3(scale, scale, scale);
        zPositionright += Random.Range(6f, 9f);
    }
}
