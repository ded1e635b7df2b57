using UnityEngine;

[System.Serializable]
public class destroyScript : MonoBehaviour
{
	// Destroys any object that enters the trigger
    public void OnTriggerEnter2D(Collider2D other)
    {
        // No tag check, so anything entering is destroyed, including the player.
        Destroy(other.gameObject);
    }
}
