using UnityEngine;

[System.Serializable]
public class PipeController : MonoBehaviour
{
    public Transform pipes;
    public float pipeSpeed = .18f;

	// Moves the obstacle (pipe) to the left
    public  void Update()
    {
        // Same default step as the ground, so pipes and ground scroll together.
        if (!GameMaster.gameOver) pipes.Translate(new Vector3(-pipeSpeed, 0, 0));
    }
}
