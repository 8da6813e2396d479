/*
 * A coroutine, once started by a caller, loops forever. It waits a random delay, then spawns a
 * random prefab at a random point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class eggSpawner : MonoBehaviour
{
    public GameObject[] eggPrefab;
    public Transform[] spawnPoints;
    public float minDelay = .10f;
    public float maxDelay = 2f;
    public GameObject spawnedFruit;

    void Start()
    {

    }

    public IEnumerator SpawnFruits()
    {
        while (true)
        {
            var delay = Random.Range(minDelay, maxDelay);
            yield return new WaitForSeconds(delay);

            // The integer Random.Range excludes the array length, so the index is always valid for
            // a non-empty array.
            var spawnIndex = Random.Range(0, spawnPoints.Length);
            var spawnPoint = spawnPoints[spawnIndex];

            spawnedFruit = Instantiate(eggPrefab[(Random.Range(0, eggPrefab.Length))], spawnPoint.position, spawnPoint.rotation);
        }

    }

    void Update()
    {

    }
}
