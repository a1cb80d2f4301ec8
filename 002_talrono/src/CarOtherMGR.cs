/*
 * Spawns traffic cars and pickups ahead of the player based on distance travelled, drawing them
 * from four object pools built in Start with create, destroy and deactivate callbacks. Each frame
 * at most one object is placed: cars first, then score items, then a shield or magnet. Each kind
 * remembers the walkLen at its last spawn.
 */
using System.Collections.Generic;
using EX;
using UnityEngine;

public class CarOtherMGR : MonoBehaviour {
    public ObjectPool<GameObject> carPool;
    public ObjectPool<GameObject> fangyuPool;
    public ObjectPool<GameObject> scorePool;
    public ObjectPool<GameObject> citiePool;
    public GameObject[] carTemplate;
    public GameObject fanghuTemplate;
    public GameObject scoreTemplate;
    public GameObject citieTemplate;
    public CarRun cr;
    public Car mycar;

    private float preScorePos = 0;
    private float preDaojuPos = 0;
    private float preCarPos = 0;

    private updateInterval carGenerInterval = new updateInterval(0.005f);
    public float scoreInterval = 15f;
    public float carIntervalparam = 0.8f;
    public float daojuInterval = 1f;

    public Dictionary<int, List<GameObject>> templateCache = new Dictionary<int, List<GameObject>>();

    // Use this for initialization
    void Start () {
	    carPool = new ObjectPool<GameObject>(createCar, destory, push, 40);
        fangyuPool = new ObjectPool<GameObject>(createFY, destory, push, 10);
	    scorePool = new ObjectPool<GameObject>(createScore, destory, push, 60);
	    citiePool = new ObjectPool<GameObject>(createCitie, destory, push, 10);
    }

    GameObject createCar()
    {
        var obj = Instantiate(carTemplate[Random.Range(0, carTemplate.Length)]);
        obj.SetActive(true);
        obj.transform.parent = transform;
        return obj;
    }

    void destory(GameObject obj)
    {
        Destroy(obj);
    }

    public void push(GameObject obj)
    {
        obj.SetActive(false);

    }

    GameObject createFY()
    {
        var obj = Instantiate(fanghuTemplate);
        obj.SetActive(true);
        obj.transform.parent = transform;
        return obj;
    }

    GameObject createScore()
    {
        var obj = Instantiate(scoreTemplate);
        obj.SetActive(true);
        obj.transform.parent = transform;
        return obj;
    }

    GameObject createCitie()
    {
        var obj = Instantiate(citieTemplate);
        obj.SetActive(true);
        obj.transform.parent = transform;
        return obj;
    }

    void Update () {
        if (!cr.startGame)
        {
            return;
        }

        var carinterval = Random.Range(220f * carIntervalparam, 250f * carIntervalparam);

        // The car gap is rolled each frame between 220 and 250 times carIntervalparam (176 to 200
        // by default) and shrinks by 1 per 200 travelled, floored at 50. At walkLen 20000 the gap
        // is 76 to 100, and from 30000 on it is always 50.
        var outeval = carinterval - (cr.walkLen / 200f);
        if (outeval < 50f)
        {
            outeval = 50f;
        }
        
        if (cr.walkLen - preCarPos > outeval)
        {
            preCarPos = cr.walkLen;
            setRoadPos(carPool.pop());
        }
        else if (cr.walkLen - preScorePos > scoreInterval)
        {
            preScorePos = cr.walkLen;

            setRoadPos(scorePool.pop());
        }
        else if (cr.walkLen - preDaojuPos > daojuInterval * Random.Range(200, 700))
        {
            preDaojuPos = cr.walkLen;
            if (Random.Range(1, 3) == 1)
            {
                setRoadPos(citiePool.pop());
            }
            else
            {
                setRoadPos(fangyuPool.pop());
            }
            
        }

	}

    public Transform setRoadPos(GameObject obj)
    {
        var i = Random.Range(0, 3);
        float x;
        if (i == 0)
        {
            x = -3.85f;
        }
        else if (i == 1)
        {
            x = 0;
        }
        else
        {
            x = 3.85f;
        }
        // Places the object in a random lane 320 ahead, resets any rotation left from an earlier
        // knock-around, and activates it.
        var v3 = new Vector3(x, 0, 320);
        obj.transform.position = v3;
        obj.transform.rotation = Quaternion.identity;
        obj.gameObject.SetActive(true);
        return obj.transform;
    }
}
