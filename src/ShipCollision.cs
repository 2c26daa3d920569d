/*
 * Routes trigger hits from the ship: a ScoreValues collider awards its points and a BuoyObstacle
 * collider sinks. Both checks run, so one collider may trigger both.
 */
using UnityEngine;

public class ShipCollision : MonoBehaviour {

	void OnTriggerEnter(Collider other)
    {
        // Ship collides with ScoreObject zw. the ScoreGate
        if (other.GetComponent<ScoreValues>() != null)
        {
            
            other.GetComponent<ScoreValues>().AddValuesToHighScore();
        }

        if (other.GetComponent<BuoyObstacle>() != null)
        {

            other.GetComponent<BuoyObstacle>().DoSink();
        }
    }

}
