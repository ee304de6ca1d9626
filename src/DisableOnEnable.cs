/*
 * Switches its own game object off Sleeptime seconds after each enable, then cancels every other
 * pending invoke on this component.
 */
using UnityEngine;

public class DisableOnEnable : MonoBehaviour {

    public float Sleeptime = 2;

	private void OnEnable()
    {
        Invoke("DisableGameObject", Sleeptime);
    }

    void DisableGameObject()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
            CancelInvoke();
        }
    }
}
