using UnityEngine;

[System.Serializable]
public class HighScore : MonoBehaviour
{
    public static int topScore;

    public void Awake()
    {
        // Keeps this object alive across the scene reload done in restartGame.
        DontDestroyOnLoad(transform.gameObject);
    }

    // Use this for initialization
    public void Start()
    {

    }

    // Update is called once per frame
    public void Update()
    {

    }
}
