using UnityEngine;

[System.Serializable]
public class SydanoController : MonoBehaviour
{
    public int jumpHeight = 8;

    // Use this for initialization
    public  void Start()
    {

    }

    // Update is called once per frame
    public  void Update()
    {
		if (GameMaster.isPlaying)
        {
            rigidbody2D.gravityScale = 4;

            if (Input.anyKeyDown)
            {
                // Sets vertical speed outright rather than adding to it, so every jump is the same
                // regardless of falling speed.
                rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jumpHeight);
                audio.Play();
            }
        }


    }
}
