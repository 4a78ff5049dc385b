/*
 * On Die, tells objectEntered's check_destination, if set, that the zombie died, then destroys its
 * own object.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour
{
    public GameObject objectEntered;

    public void Die()
    {
        if (objectEntered != null)
        {
            objectEntered.GetComponent<check_destination>().ZombieDied();
        }
        Destroy(gameObject);
    }
}
