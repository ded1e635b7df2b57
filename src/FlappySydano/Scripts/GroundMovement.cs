using UnityEngine;

[System.Serializable]
public class GroundMovement : MonoBehaviour
{

    public Transform ground;
    public float groundSpeed = .18f;

    // Use this for initialization
	public  void Start()
    {

    }
	

    // Update is called once per frame
    public  void Update()
    {
        // Stops once the game is over; the step is per frame, not per second.
        if (!GameMaster.gameOver)
            ground.Translate(new Vector3(-groundSpeed, 0, 0));
			
    }
}
