/*
 * Turns the enemy toward the Player-tagged object every frame and shoots at it from close range.
 * Within 5 units it calls Shoot at most once per timeBetweenBullets seconds, as long as its
 * NewHealthScript health isn't zero. EnemyDead plays the death animation, removes the object after
 * 3 s and lowers LevelHandler's enemy count.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class EnemyAI : MonoBehaviour
{
    protected static EnemyAI _instance;
    public static EnemyAI InstanceEnemyAI
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(EnemyAI)) as EnemyAI;
            }

            return _instance;
        }
    }

    //Getting References
    Animator anim;
    public static bool _isPlayerDead = false;
    public int healthPlayer;
    public GameObject EnemyPunch;

    //For Gun
    static int playerhealth = 100;

    public Transform m_muzzle;
    public GameObject m_shotPrefab;
    float timer;
    public float timeBetweenBullets = 1f;

    // Start is called before the first frame update
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
        healthPlayer = playerhealth;
    }

    // Update is called once per frame
    void Update()
    {
        float dis = Vector3.Distance(GameObject.FindGameObjectWithTag("Player").transform.position, gameObject.transform.position);

        //Need some time to start shooting after finding the player
        gameObject.transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);

        // timer keeps growing while the player is out of range, so the first shot after the player
        // comes within 5 units fires at once.
        timer += Time.deltaTime;
        if (dis < 5 && timer >= timeBetweenBullets)
        {
            if (gameObject.GetComponent<NewHealthScript>().currentHealth != 0)
            {
                Shoot();
            }
        }
        
        else if (dis > 5)
        {
           anim.SetBool("Punch", false);
        }

    }


    void Shoot()
    {
        // Resetting timer here starts the next wait of timeBetweenBullets seconds.
        timer = 0f;
        anim.SetBool("Punch", true);

        // The object from GetBullet is only moved and turned here to match the muzzle.
        GameObject shot = ObjectPooler.ObjectPoolerInstance.GetBullet();
        shot.transform.position = m_muzzle.transform.position;
        shot.transform.rotation = m_muzzle.transform.rotation;
    }


    //Function is Called From the Event-Attached In the EnemyPunch and Kick Aniamtion
    void EnemyPunchActive()
    {
        EnemyPunch.SetActive(true);
        anim.SetBool("Punch", true);
    }

    public void EnemyDead()
    {
        anim.Play("Dying");
        Destroy(this.gameObject, 3);
        LevelHandler.InstanceLevelHandler.enemiesCount--;
        Debug.Log("Enemies Left: " + LevelHandler.InstanceLevelHandler.enemiesCount);
    }
}
