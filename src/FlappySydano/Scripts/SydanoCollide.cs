using UnityEngine;

[System.Serializable]
public class SydanoCollide : MonoBehaviour
{
	// Single Trigger collider test for when the player hits that obstacle
    public void OnTriggerEnter2D(Collider2D hitInfo)
    {

        // Ignore hits after the first, so the sound and state change happen once per round.
        if (GameMaster.gameOver)
            return;
        if (hitInfo.tag == "Player")
        {
            audio.Play();
            GameMaster.isPlaying = false; 
            GameMaster.gameOver = true;
        }

    }
}
