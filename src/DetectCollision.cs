/*
 * Tells the scene's TGDestroyAircraft to destroy the aircraft when this trigger touches anything
 * tagged Ground or Obstacle. Stay events are handled as well as enter events, so an overlap
 * already in progress still counts. The onetime flag limits this component to one DestroyAirplane
 * call.
 */
using UnityEngine;


public class DetectCollision : MonoBehaviour
{
    bool onetime;

    TGDestroyAircraft tgDestroy;

    void Start()
    {
        tgDestroy = FindObjectOfType<TGDestroyAircraft>();
    }

    void OnTriggerEnter(Collider other)
    {
        // Looked up again here in case none existed when Start ran.
        if( tgDestroy == null ){ tgDestroy = FindObjectOfType<TGDestroyAircraft>(); }

        if (other.gameObject.tag == "Ground" && !onetime && !tgDestroy.isDestroyed){
            tgDestroy.DestroyAirplane();
            onetime = true;
        }

        if (other.gameObject.tag == "Obstacle" && !onetime && !tgDestroy.isDestroyed)
        {
            tgDestroy.DestroyAirplane();
            onetime = true;
        }

    }

    void OnTriggerStay(Collider other)
    {
        if (tgDestroy == null) { tgDestroy = FindObjectOfType<TGDestroyAircraft>(); }

        if (other.gameObject.tag == "Ground" && !tgDestroy.isDestroyed && !onetime){ 

            tgDestroy.DestroyAirplane();
            onetime = true;
        }

        if (other.gameObject.tag == "Obstacle" && !tgDestroy.isDestroyed && !onetime)
        {
            tgDestroy.DestroyAirplane();
            onetime = true;
        }
    }

}
