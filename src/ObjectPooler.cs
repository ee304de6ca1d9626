/*
 * Keeps reusable bullets and enemies. Awake publishes the instance and creates the lists, so
 * GetBullet and GetEnemy work from any Start even before this Start has filled them. Start then
 * creates bulletAmount bullets under this object and EnemyAmount enemies under EnemiesObject, all
 * inactive. An object counts as free whenever it is inactive in the hierarchy, so callers hand one
 * back just by deactivating it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour
{
    public static ObjectPooler ObjectPoolerInstance;

    public GameObject bulletprefab;
    public int bulletAmount;
    private List<GameObject> bullets;

    public GameObject EnemyPrefab;
    public int EnemyAmount;
    private List<GameObject> Enemies;

    public GameObject EnemiesObject;

    void Awake()
    {
        ObjectPoolerInstance = this;
        bullets = new List<GameObject>(bulletAmount);
        Enemies = new List<GameObject>(EnemyAmount);
    }
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < bulletAmount; i++)
        {
            GameObject bulletObject = Instantiate(bulletprefab);
            bulletObject.transform.SetParent(transform);
            bulletObject.SetActive(false);
            bullets.Add(bulletObject);
        }

        for (int i = 0; i < EnemyAmount; i++)
        {
            GameObject EnemyObject = Instantiate(EnemyPrefab);
            EnemyObject.transform.SetParent(EnemiesObject.transform);
            EnemyObject.SetActive(false);
            Enemies.Add(EnemyObject);
        }

    }

    public GameObject GetBullet()
    {
        foreach (GameObject bulletObject in bullets)
        {
            if (!bulletObject.activeInHierarchy)
            {
                bulletObject.SetActive(true);
                return bulletObject;
            }
        }

        GameObject BulletObject = Instantiate(bulletprefab);
        BulletObject.transform.SetParent(transform);
        bullets.Add(BulletObject);
        return BulletObject;
    }

    public GameObject GetEnemy()
    {
        foreach (GameObject EnemyObject in Enemies)
        {
            if (!EnemyObject.activeInHierarchy)
            {
                EnemyObject.SetActive(true);
                return EnemyObject;
            }
        }

        // When every pooled enemy is in use the pool grows by one. The new instance is not
        // activated here, so it comes out active only if the prefab is.
        GameObject enemyObjectins = Instantiate(EnemyPrefab);
        enemyObjectins.transform.SetParent(EnemiesObject.transform);
        Enemies.Add(enemyObjectins);
        return enemyObjectins;
    }
}
