/*
 * Hides GO on wake and shows it TimeDelay seconds (0.3 by default) after each enable, while
 * disabling cancels a pending show and hides it again.
 */
using UnityEngine;

public class LazyLoad : MonoBehaviour {

    public GameObject GO;

    public float TimeDelay =.3f;

    void Awake()
    {
        GO.SetActive(false);
    }

    void LazyEnable()
    {
        GO.SetActive(true); 
    }

    void OnEnable()
    {
        Invoke("LazyEnable", TimeDelay);
    }

    void OnDisable()
    {
        CancelInvoke("LazyEnable");
        GO.SetActive(false); 
    }
}
