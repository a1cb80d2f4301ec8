/*
 * Moves one pooled road object, a traffic car or a pickup, toward the player and returns it to its
 * CarOtherMGR pool once it passes z 0 or falls below y -2. On contact a traffic car is flung with
 * physics and pickups are pooled at once. Score items touched by a collider named ct first fly
 * into the player.
 */
using System.Collections;
using System.Collections.Generic;
using EX;
using UnityEngine;

public class CarOther : MonoBehaviour {

    public CarOtherMGR carmgr;
    public cartype type;
    public Rigidbody ri;
    public float flyForce = 10f;
    public float backForce = 10f;
    void Start () {
	    ri = GetComponent<Rigidbody>();
    }

    void OnEnable()
    {
    }

    void Update ()
    {
        if (!carmgr.cr.startGame)
        {
            return;
        }
        if (transform.position.z < 0)
        {
            push();
        }
        // The road scrolls at speed, so moving back by speed - 35 makes objects close on the
        // player at speed - 35, for example 5 units per second at speed 40.
        var speedadd = carmgr.cr.speed - 35f;
        transform.position += Vector3.back * speedadd * Time.deltaTime;
        if (transform.position.y < -2)
        {
            push();
        }
    }

    void push()
    {
        if (transform.position.z > 200)
        {
            Debug.Log("push" + transform.position + "," + name);
        }
        switch (type)
        {
            case cartype.car:
                // Traffic cars are flung with gravity on, so physics is switched off before the
                // car is reused.
                ri.useGravity = false;
                ri.Sleep();
                carmgr.carPool.push(gameObject);
                break;
            case cartype.fangyu:
                carmgr.fangyuPool.push(gameObject);
                break;
            case cartype.score:
                carmgr.scorePool.push(gameObject);
                break;
            case cartype.citie:
                carmgr.citiePool.push(gameObject);
                break;
        }
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.name == "ct")
        {
            if (type != cartype.score)
            {
                return;
            }
            StartCoroutine(scoreFly());
            return;
        }

        switch (type)
        {
            case cartype.car:
                peng();
                break;
            case cartype.fangyu:
                push();
                break;
            case cartype.score:
                push();
                break;
            case cartype.citie:
                push();
                break;
        }

    }

    IEnumerator scoreFly()
    {
        Vector3 mycarpos;
        
        do
        {
            // The target is 3.5 ahead of the player car and is re-read each frame so it follows
            // lane changes. Each frame closes 25% of the gap until it is within 0.8.
            mycarpos = carmgr.mycar.transform.position + new Vector3(0, 0, 3.5f);
            transform.position = Vector3.Lerp(transform.position, mycarpos, 0.25f);
            yield return new WaitForEndOfFrame();

        } while (Vector3.Distance(mycarpos, transform.position) > 0.8f);
        push();
    }

    public void peng()
    {
        // Aims from the player car to a point about 5.2 above and 1 ahead of this car, with random
        // jitter. The force is applied 1 unit ahead of the centre, because subtracting back adds
        // forward.
        var dir = transform.position + Random.insideUnitSphere + Vector3.forward + Vector3.up*5.2f
                  - carmgr.mycar.transform.position;
        ri.AddForceAtPosition(dir * flyForce, transform.position - Vector3.back, ForceMode.Acceleration);
        ri.AddRelativeTorque(Random.insideUnitSphere);
        ri.angularVelocity = Random.insideUnitCircle;
        ri.useGravity = true;
        StartCoroutine(back(ri));
    }

    IEnumerator back(Rigidbody ri)
    {
        yield return new WaitForSeconds(0.2f);
        // The forward impulse is scaled by a 0.7 to 1.5 roll and by current speed over
        // normalSpeed. For example, backForce 10 at double speed with a roll of 1 gives 20.
        var force = backForce * Random.Range(0.7f, 1.5f) * carmgr.cr.speed / carmgr.cr.normalSpeed;
        Debug.Log(force);
        ri.AddForce(Vector3.forward * force, ForceMode.Impulse);
    }
}
