/*
 * Drives the player's combat and flight controls from UI buttons. Punch and Kick switch on a hit
 * object and set an animator bool. FixedUpdate clears that bool once the animator enters the
 * matching state, and animFalseFun switches the hit object off half a second later. FlyingUp and
 * FlyingDown swap the player's ground-movement components for CharacterController and flyControl,
 * and back. The Delay and DelayOff coroutines keep the opposite button hidden for three seconds.
 * Grounding comes from collisions with objects tagged Grass or Street.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CombatScript : MonoBehaviour
{
    /// <summary>
    /// Filled lazily by Instance with the first CombatScript the scene search finds, then reused on
    /// later calls.
    /// </summary>
    protected static CombatScript _instance = null;
    public static CombatScript Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(CombatScript)) as CombatScript;
            }

            return _instance;
        }
    }

    //Getting References
    public Animator anim;
    public GameObject Player;
    public GameObject HitGroundEfect;
    /// <summary>
    /// Set by OnCollisionEnter and cleared by OnCollisionExit; only objects tagged Grass or Street
    /// change it.
    /// </summary>
    public bool isgrounded = true;
    private float PlayerPos;

    public GameObject FlyButton;
    public GameObject FlyDownButton;

    public Image PlayerHealth;
    public GameObject punchposition;
    public GameObject kickposition;

    public bool flying;

    public GameObject waterParticle;
    public GameObject waterParticlePosition;
    GameObject particle;

    public AudioSource ButtonClickAudio;

    public Button lazerbtn;
    public GameObject LazerObj;
    public GameObject SpwanPos;
    public GameObject playerMoveControl;

    //Start Function is Used to Define the initial Values and Called Whenever an Scene is Load
    void Start()
    {
        Time.timeScale = 1;
        anim = Player.GetComponent<Animator>();
        PlayerHealth.fillAmount = 1;

    }


    // Update is Called Every Frame
    void Update()
    {

    }
    //Player is grounded while touching grass or street
    void OnCollisionEnter(Collision coll)
    {

        if (coll.gameObject.tag == "Grass" || coll.gameObject.tag == "Street")
        {
            isgrounded = true;
            Debug.Log("isgrounded true");
        }
    }

    void OnCollisionExit(Collision collExit)
    {

        if (collExit.gameObject.tag == "Grass" || collExit.gameObject.tag == "Street")
        {
            isgrounded = false;
            Debug.Log("isgrounded false");
        }
    }

    //FixedUpdate Function is Used to Update the Player Movements (usually Physics Based)
    private void FixedUpdate()
    {
        // Clearing each bool as soon as its state is entered makes the animation play once,
        // instead of starting again from a bool that is still true.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Punch"))
        {
            anim.SetBool("Punch", false);

        }

        else if (anim.GetCurrentAnimatorStateInfo(0).IsName("Kick"))
        {
            anim.SetBool("Kick", false);

        }
        
        else if(anim.GetCurrentAnimatorStateInfo(0).IsName("TakingPunch"))
        {
            anim.SetBool("TakingPunch", false);
        }
        
    }

    //Punch Function is Used to Ativate the Punch Function of own player
    public void Punch()
    {
        ButtonClickAudio.Play();
        punchposition.SetActive(true);
        anim.SetBool("Punch", true);
        // After 0.5 s, animFalseFun hides punchposition, but only if the animator is still in the
        // Punch state at that moment.
        Invoke("animFalseFun",0.5f);
    }

    //Kick Function is Used to Ativate the kick Function of own player
    public void Kick()
    {
        ButtonClickAudio.Play();
        kickposition.SetActive(true);
        anim.SetBool("Kick", true);
        Invoke("animFalseFun", 0.5f);
    }

    public void animFalseFun()
    {
        // Kick is checked only when the state isn't Punch, so each call switches off at most one
        // hit object.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Punch"))
        {
            punchposition.SetActive(false);

        }

        else if (anim.GetCurrentAnimatorStateInfo(0).IsName("Kick"))
        {
            kickposition.SetActive(false);

        }

    }

    public void FlyingUp()
    {
        ButtonClickAudio.Play();
        // Gravity and the ground controllers are switched off before flyControl is enabled, so
        // only the flight components stay enabled for movement while flying.
        Player.GetComponent<Rigidbody>().useGravity = false;
        Player.GetComponent<ThirdPersonCharacter>().enabled = false;
        Player.GetComponent<ThirdPersonUserControl>().enabled = false;
        Player.GetComponent<PlayerDamage>().enabled = false;
        Player.GetComponent<DriveVehicle>().enabled = false;
        Player.GetComponent<CharacterController>().enabled = true;
        Player.GetComponent<flyControl>().enabled = true;
        Player.GetComponent<flyControl>().IsFlying = true;
        anim.SetBool("Flying", true);
        anim.SetBool("Falling", false);
        FlyButton.SetActive(false);
        // Delay keeps FlyDownButton hidden for three seconds, so landing can't be pressed right
        // after take-off.
        StartCoroutine("Delay");
    }

    public void LazerEffect()
    {
        playerMoveControl.SetActive(false);
        LazerObj.SetActive(true);
        lazerbtn.enabled = false;
        // AgainEnable restores the laser button and the movement controls after 4 s.
        Invoke("AgainEnable",4);
    }

    void AgainEnable()
    {
        lazerbtn.enabled = true;
        playerMoveControl.SetActive(true);
        CancelInvoke("AgainEnable");
    }

    public void FlyingDown()
    {
        anim.SetBool("Falling", true);
        anim.SetBool("Flying", false);
        ButtonClickAudio.Play();
        // DelayOff hides FlyButton for three seconds, while FlyDownButton stays hidden until the
        // next FlyingUp runs Delay.
        StartCoroutine("DelayOff");
        FlyDownButton.SetActive(false);
        Player.GetComponent<Rigidbody>().useGravity = true;
        Player.GetComponent<ThirdPersonCharacter>().enabled = true;
        Player.GetComponent<ThirdPersonUserControl>().enabled = true;
        Player.GetComponent<PlayerDamage>().enabled = true;
        Player.GetComponent<DriveVehicle>().enabled = true;
        Player.GetComponent<CharacterController>().enabled = false;
        Player.GetComponent<flyControl>().enabled = false;
        // Resets any tilt left from flight, so the player lands upright with zero yaw, pitch and
        // roll.
        Player.transform.rotation = Quaternion.Euler(0,0,0);
    }

    public void PlayerOnGrouneded()
    {
        // Switching an already active effect off before switching it on again restarts it on each
        // landing.
        if (HitGroundEfect.activeSelf)
        {
            HitGroundEfect.SetActive(false);
        }

        if (HitGroundEfect)
        {
            HitGroundEfect.SetActive(true);
        }

        else
        {
            Debug.LogError("HitGroundEfect Variable of CombatScript has not been assigned"); 
        }
    }

    public void ThrowWater()
    {
        Player.GetComponent<Animator>().Play("Standing Block Idle");
        particle = Instantiate(waterParticle, waterParticlePosition.transform.position, waterParticlePosition.transform.rotation);
        // Parenting makes the spawned particle follow waterParticlePosition as it moves.
        particle.transform.parent = waterParticlePosition.gameObject.transform;
    }

    IEnumerator Delay()
    {
        FlyDownButton.SetActive(false);
        yield return new WaitForSeconds(3);
        FlyDownButton.SetActive(true);
        StopCoroutine("Delay");
    }

    IEnumerator DelayOff()
    {
        FlyButton.SetActive(false);
        yield return new WaitForSeconds(3);
        FlyButton.SetActive(true);
        StopCoroutine("DelayOff");
    }
}
