/*
 * Each frame this casts a ray forward up to Length, sets the shared headShot flag when it hits a
 * collider tagged or named "Head", and places any assigned pointer object 0.2 units short of the
 * hit.
 */
using UnityEngine;

public class LaserPointer : MonoBehaviour
{
    public static bool headShot = false;

    public GameObject PointerObject;
    public RaycastHit myhit;
    public static float target_distance;
    public float Length = 100000;
    private void Update()
    {
        RaycastHit hit;
        // When nothing is hit, headShot keeps its previous value.
        if (Physics.Raycast(transform.position, transform.forward, out hit, Length))
        {

            Debug.DrawRay(transform.position, transform.forward, Color.red);
            Debug.DrawLine(transform.position, hit.point, Color.red);
            if (hit.collider.tag == "Head" || hit.collider.name == "Head")
            {


                headShot = true;
                // myhit and target_distance are not cleared on later misses, so they keep the last
                // head hit.
                myhit = hit;
                target_distance = hit.distance;
            }
            else
            {
                headShot = false;
            }
            if (PointerObject) //if we assigned a game object, position it
            {

                //give it the hit position
                PointerObject.transform.position = hit.point - transform.forward * 0.2f;
                PointerObject.transform.forward = -transform.forward; //turn around to face front



            }
        }
    }
}
