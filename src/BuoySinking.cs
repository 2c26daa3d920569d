/*
 * Enabled when a buoy is hit; for two seconds of scaled time it faces the Player-tagged object
 * and, since speedBase is negative, MoveTowards pushes it away, then it destroys itself.
 */
using UnityEngine;

public class BuoySinking : MonoBehaviour {

    private Transform ship;
    private float timer;
    public float speedBase = -6;

	void Awake ()
    {
        ship = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
	    if (timer < 2)
        {
            transform.LookAt(ship);
            transform.position = Vector3.MoveTowards(transform.position, ship.position, Time.deltaTime * speedBase);

            timer += Time.deltaTime;
        }
        else
        {
            Destroy(gameObject);
        }
	}
}
