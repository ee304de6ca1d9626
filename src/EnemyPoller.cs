/*
 * Keeps a list of enemy instances under this object so they can be reused.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyPoller : MonoBehaviour
{

    public static EnemyPoller EnemyPollerInstance;
    public GameObject EnemyPrefab;
    public int EnemyAmount;
    List<GameObject> Enemies;

    private void Awake()
    {
        // The static instance is set in Awake so other scripts can reach it from their Start.
        EnemyPollerInstance = this;
        Enemies = new List<GameObject>(EnemyAmount);
    }
    void Start()
    {
        for (int counter = 0; counter < EnemyAmount; counter++)
        {
            GameObject enemy = Instantiate(EnemyPrefab);
            enemy.transform.SetParent(this.transform);
            enemy.SetActive(false);
            Enemies.Add(enemy);
        }
    }

    /// <summary>
    /// Returns the first inactive enemy after activating it. When all are active, it instantiates
    /// one more, adds it to the list and returns it in the prefab's active state.
    /// </summary>
    public GameObject GetEnemy()
    {
        foreach (GameObject pooledEnemy in Enemies)
        {
            if (pooledEnemy.activeInHierarchy == false)
            {
                pooledEnemy.SetActive(true);
                return pooledEnemy;
            }

        }
        GameObject enemy = Instantiate(EnemyPrefab);
        enemy.transform.SetParent(this.transform);
        Enemies.Add(enemy);
        return enemy;
    }

}
