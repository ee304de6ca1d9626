/*
 * Handles the player's gun. ActiveGun spawns the weapon chosen by the GunNumbers preference at
 * PlayerGunPoint and sets up the buttons, and DeActiveGun removes it again. Update accumulates
 * timer, and buttonClick fires only once timer reaches fireRate. FireGun casts a 100-unit ray from
 * firePoint, plays the muzzle flash and sound, and spawns short-lived effects where the ray hits.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Gun : MonoBehaviour
{
    [SerializeField]
    Transform firePoint;

    //Getting Referance of Muzzle Flash And Impact Efeect
    [SerializeField]
    ParticleSystem muzzleParticle;

    [SerializeField]
    public GameObject impactEffect;

    public GameObject Effect;

    //Getting Referance of Guns Fire And Death Sound
    [SerializeField]
    AudioSource gunFiresource;

    [SerializeField]
    AudioSource deathsound;

    public AudioSource girlDeathSound;

    //Getting Refrence Of It,s Rate,Damage And SceondaryFire
    [Range(0.5f, 1.5f), SerializeField]
    float fireRate = 0.5f;

    [SerializeField]
    [Range(1, 10)]
    int damage = 3;

    public int punchkickdamage = 1;

    [SerializeField]
    public GameObject[] weapons;
    public GameObject Instantiatedweapon;
    public Transform PlayerGunPoint;
    public Button ShotButton;
    public Button ActiveGunButton;
    public Button DeActiveGunButton;

    //Variables for Time
    float timer;

    //Animator Component Reference
    Animator anim;

    //Singleton Script Refernce
    protected static Gun _instance = null;
    public static Gun Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Gun)) as Gun;
            }

            return _instance;
        }
    }


   
    // Use this for initialization
    void Start()
    {
        anim = this.gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {  
        // timer only counts up here; buttonClick resets it to zero when a shot fires.
        timer += Time.deltaTime;
    }

    //Shoot Function Is Used To Shoot The Fire and Sound 
    void FireGun()
    {
        Debug.DrawRay(firePoint.position, firePoint.forward * 100, Color.red, 2);
        muzzleParticle.gameObject.SetActive(true);
        muzzleParticle.Play();
        gunFiresource.Play();
        //makes sound effects.
        
        Ray ray = new Ray(firePoint.position, firePoint.forward); //ray has start and enda point
        RaycastHit raycastHit;

        // Hits farther away than 100 units produce no effects.
        if (Physics.Raycast(ray, out raycastHit, 100))
        {
            // Human and HumanWomen hits differ only in which death sound plays.
            if (raycastHit.collider.gameObject.tag == "Human" && (raycastHit.collider != null)) // Raycast hit manages all layes//we can apply a check to detect a specific lay
            {
                GameObject impactGo = Instantiate(impactEffect, raycastHit.point, Quaternion.LookRotation(raycastHit.normal));
                deathsound.Play();
                Destroy(impactGo, 2);
            }

            else if(raycastHit.collider.gameObject.tag == "HumanWomen" && (raycastHit.collider != null))
            {
                GameObject impactGo = Instantiate(impactEffect, raycastHit.point, Quaternion.LookRotation(raycastHit.normal));
                
                girlDeathSound.Play();
                Destroy(impactGo, 2);
            }



            // Effect is spawned for every hit, including Human ones, and both kinds of spawned
            // object are destroyed after 2 s.
            GameObject EffectGo = Instantiate(Effect, raycastHit.point, Quaternion.LookRotation(raycastHit.normal));

            Destroy(EffectGo, 2);

        }

    }
    public void ActiveGun()
    {
        PlayerGunPoint.gameObject.SetActive(true);
        // GunNumbers (default 0) indexes weapons, so its value must lie inside the array; the
        // weapon is made a child of PlayerGunPoint.
        Instantiatedweapon = Instantiate(weapons[PlayerPrefs.GetInt("GunNumbers", 0)], PlayerGunPoint);
        Instantiatedweapon.transform.position = PlayerGunPoint.transform.position;
        DeActiveGunButton.gameObject.SetActive(true);
        ActiveGunButton.gameObject.SetActive(false);
        ShotButton.interactable = true;
        // Weapons 0 and 1 hide the shot button; any other index shows it.
        if (PlayerPrefs.GetInt("GunNumbers",0) == 1 || PlayerPrefs.GetInt("GunNumbers", 0) == 0)
        {
            ShotButton.gameObject.SetActive(false);
        }

        else
        {
            ShotButton.gameObject.SetActive(true);
        }



    }

    public void DeActiveGun()
    {
        PlayerGunPoint.gameObject.SetActive(false);
        DeActiveGunButton.gameObject.SetActive(false);
        ActiveGunButton.gameObject.SetActive(true);
        ShotButton.interactable = false;
        muzzleParticle.gameObject.SetActive(false);
        // Destroying the spawned weapon lets the next ActiveGun create a fresh one.
        Destroy(Instantiatedweapon);
       
    }

    public void buttonClick()
    {
        anim.Play("assault_combat_shoot");
        // The shoot animation plays on every click, but a shot needs fireRate seconds since the
        // last one. With fireRate 0.5, clicks at 0.3 s and 0.6 s fire only the second, which
        // resets timer.
        if(timer >= fireRate)
        {
            timer = 0;
            FireGun();
        }
    }

    

 }
