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
        EnemyPollerInstance = this;
        Enemies = new List<GameObject>(EnemyAmount);
    }
    void Start()
    {
        for (int counter = 0; counter < EnemyAmount; counter++)
        {
            GameObject Police = Instantiate(EnemyPrefab);
            Police.transform.SetParent(this.transform);
            Police.SetActive(false);
            Enemies.Add(Police);
        }
    }

    public GameObject GetEnemy()
    {
        foreach (GameObject police in Enemies)
        {
            if (police.activeInHierarchy == false)
            {
                police.SetActive(true);
                return police;
            }

        }
        GameObject enemy = Instantiate(EnemyPrefab);
        enemy.transform.SetParent(this.transform);
        Enemies.Add(enemy);
        return enemy;
    }

}
