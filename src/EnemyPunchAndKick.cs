using UnityEngine;

public class EnemyPunchAndKick : MonoBehaviour
{

    public string hitName, hitTag;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Using to Get the Data of the object which is falling on the Hand or feets of the Enemy(the one which have the hand or feet)
    //In case of Enemy it is Applied to the Collider of the Hand or the Foot
    private void OnTriggerEnter(Collider other)
    {
        hitTag = other.gameObject.tag;
        
        if(hitTag == "Player")
        {
            Debug.Log("Hiting Player in enemy punch script");
            Health.Instance.ApplyDamage(hitName,  hitTag);
        }
    }


}
