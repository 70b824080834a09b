using UnityEngine;
using System.Collections.Generic;
using System;

public class PlanControl : MonoBehaviour
{
    public List<GameObject> PlanObjects = new List<GameObject>();
    public float scale = 10;

    void Awake()
    {

    }

    /// <summary>
    /// Lays tiles of size 3 in a grid. Integer division drops leftover cells, so 81 by 36 gives i
    /// up to 12 and j up to 27.
    /// </summary>
    public void InitSize(int width, int height)
    {
        int size = 3;

        float halfSize = size / 2f;

        for (int i = 0; i < height / size; i++)
        {
            for (int j = 0; j < width / size; j++)
            {
                // Noise is roughly 0..1 and is multiplied by PlanObjects.Count to pick a prefab (1 or more
                // takes the last one), so PlanObjects must not be empty.
                float noise = Mathf.PerlinNoise((float)i / width * scale, (float)j / height * scale);
                GameObject tile = Instantiate(PlanObjects[Mathf.Min(Mathf.FloorToInt(noise * PlanObjects.Count), PlanObjects.Count - 1)], transform);
                // -halfSize plus size/2 cancels to zero, so tile centres sit at multiples of 3,
                // one tile size below the origin.
                tile.transform.localPosition = new Vector3(i * size - halfSize + size / 2f, -size, j * size - halfSize + size / 2f);
                tile.transform.localScale = Vector3.one * size;
                tile.layer = 9;
            }
        }
    }
}
