using UnityEngine;

public class AirCollider : MonoBehaviour
{
   /// <summary>
   /// Time.time at which trigger contact was confirmed lost; zero while touching or before the
   /// first exit.
   /// </summary>
   private float collisionTime;

   private float TotalTime;

   private bool colliding;

    // Start is called before the first frame update
    void Start()
    {
        collisionTime = 0f;
        TotalTime = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        if(collisionTime > 0f)
        {
            // Once airborne more than 1.75 seconds, both nitro press flags are cleared every frame
            // until contact resumes.
            if((Time.time - collisionTime) > 1.75)
            {
                VehicleHudInput.isNosPress = false;
                VehicleHudInput.isNosPressDouble = false;
            }
        }

    }

    private void OnTriggerStay(Collider collisionInfo)
    {
        colliding = true;
        if(collisionTime > 0) 
        {
            // Example: exit confirmed at 10.0, contact at 12.5 adds 2.5; airTime gets the
            // truncated running total.
            TotalTime += (Time.time - collisionTime);
            collisionTime = 0f;
            transform.root.GetComponent<VehicleDataGameplay>().airTime = (int)TotalTime;
        }
    }

    private void OnTriggerExit(Collider collisionInfo)
    {
        colliding = false;
        // A 0.2 second delay keeps brief exit-and-reenter flickers from starting an airborne
        // period.
        Invoke("checkColliding", 0.2f);
    }


    public void checkColliding()
    {
        if(!colliding)
        {
            collisionTime = Time.time;
        }
    }
}
