/*
 * Tracks health for a player or an enemy and plays a hit reaction. A trigger entered by a
 * Player-tagged collider sets TakingPunch for 0.4 s, and ApplyDamage lowers CurrentHealth
 * according to the tag it is given.
 */
using UnityEngine;
using UnityEngine.UI;


//Should be atteched to Player and Enemy
public class Health : MonoBehaviour
{

    public const int MaxHealth = 100;

    public int CurrentHealth = MaxHealth;
    public Health health;
    public GameObject DestroyEnemy;
    Animator anim;
    public string hitName, hitTag;

    public int damageMultiplier = 1;

    protected static Health _instance = null;
    /// <summary>
    /// Lazily finds and caches the first Health in the scene.
    /// </summary>
    public static Health Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Health)) as Health;
            }

            return _instance;
        }
    }

    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(anim.GetCurrentAnimatorStateInfo(0).IsName("TakingPunch"))
        {
            anim.SetBool("TakingPunch", false);
        }
        
    }
    
    
    private void OnTriggerEnter(Collider other)
    {
        hitTag = other.gameObject.tag;
        


        if (hitTag == "Player")
        {
            anim.SetBool("TakingPunch", true);

            // TakingPunchOff clears the bool after 0.4 s even if Update has not already cleared
            // it.
            Invoke("TakingPunchOff",0.4f);
        }
    }

    void TakingPunchOff()
    {
        anim.SetBool("TakingPunch", false);
    }

    //Giving Damages acoring to there Tags
    public void ApplyDamage(string name, string tag)
    {
        if (tag == "Human")
        {
            gameObject.GetComponent<Health>().CurrentHealth -= 50;

        }

        if (tag == "HumanWomen")
        {
            gameObject.GetComponent<Health>().CurrentHealth -= 50;

        }


        if (tag == "enemy")
        {
            Debug.Log("In Enemy health if script ");
            // Only the enemy tag is scaled by damageMultiplier; Human and HumanWomen always lose a
            // flat 50.
            gameObject.GetComponent<Health>().CurrentHealth -= 50 * damageMultiplier;


            //Dies on the hit that takes its health to zero or below
            if (gameObject.GetComponent<Health>().CurrentHealth <= 0 && gameObject.GetComponent<Health>().CurrentHealth + 50 * damageMultiplier > 0)
            {
                // With damageMultiplier 1 and 100 health, the second hit leaves 0, and since 0 +
                // 50 > 0 it calls EnemyDead. A third hit gives -50 + 50 = 0, so EnemyDead is not
                // called twice.
                EnemyAI.InstanceEnemyAI.EnemyDead();
            }
        }

    }


}
