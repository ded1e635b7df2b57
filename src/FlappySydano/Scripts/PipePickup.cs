using UnityEngine;

[System.Serializable]
public class PipePickup : MonoBehaviour
{
	// Single trigger collider that adds a point and removes itself so it scores only once
    public void OnTriggerEnter2D(Collider2D info)
    {
        // Only the object tagged Player scores; other colliders entering have no effect.
        if (info.tag == "Player")
        {
            GameMaster.currentScore += 1;
            Destroy(gameObject);
        }
    }
}
