/*
 * Runs the game loop: ground tiles are laid out at start and respawned while play continues, and
 * obstacles at random heights start spawning after the first key press. Static flags isPlaying and
 * gameOver, and the score, are shared with the other scripts, which set them on collision and
 * scoring. Once gameOver is set, restartGame waits 1.5 seconds, keeps the high score and reloads
 * the scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameMaster : MonoBehaviour
{
    public Transform groundTile;
    public Transform obstacle;
    public int groundRespawnTimer;
    public int obstacleRespawnTimer;
    public float obstacleHeight;
    public float offsetY = 40;
    public float sizeX = 100;
    public float sizeY = 40;
    public static int currentScore = 0;

    public GUISkin theSkin;
    public static bool isPlaying = false;
    public Transform titlePage;

    public static bool gameOver = false;


    // Use this for initialization
    public  void Start()
    {
        currentScore = 0;
        // Tiles sit at x = -10 through 21, one unit apart.
        for (int i = 0; i < 32; i++)
        {
            Instantiate(groundTile, new Vector3(i * 1 - 10, -8.2f, 0), Quaternion.identity);
        }    
    }

    // Update is called once per frame
    public  void Update()
    {
        if (!gameOver)
        {
            // Counts frames, not seconds, so a new tile appears every fifth frame whatever the
            // frame rate.
            groundRespawnTimer += 1;
            if (groundRespawnTimer >= 5)
            {
                groundRespawnTimer = 0;
                spawnGround();
            }
        }

		// press any key to star game 
        if (!isPlaying && !gameOver && (Input.anyKeyDown))
        {
            DestroyTitle();
            isPlaying = true;
        }


        if (gameOver)
            StartCoroutine(restartGame());


        // random spawn height for the obstacles
        obstacleHeight = Random.Range(-7.4f, +2.5f);

        if (isPlaying)
        {
            obstacleRespawnTimer += 1;
            if (obstacleRespawnTimer >= 50)
            {
                obstacleRespawnTimer = 0;
                spawnObstacle();
            }
        }


        if (Input.GetKey("escape"))
            Application.Quit();

    }

    public  void DestroyTitle()
    {
        titlePage.gameObject.SetActive(false);
    }

    public  void spawnGround()
    {
        Instantiate(groundTile, new Vector3(19.15f, -8.2f, 0), Quaternion.identity);
    }

    public  void spawnObstacle()
    {
        Debug.Log("Obstacle height is " + obstacleHeight);
        Instantiate(obstacle, new Vector3(12, obstacleHeight, 0), Quaternion.identity);


    }

    public IEnumerator restartGame()
    {

        yield return new WaitForSeconds(1.5f);


        // Statics survive the scene reload, so gameOver is cleared here, while Start resets
        // currentScore.
        gameOver = false;
        if (currentScore > HighScore.topScore)
            HighScore.topScore = currentScore;
        // isPlaying was already cleared on collision, so the reloaded scene waits for a key again.
        Application.LoadLevel("FlappySydano");
    }


    public  void OnGUI()
    {
        GUI.skin = theSkin;
        GUI.Label(new Rect(Screen.width / 2 - sizeX, 30, 300, 100), "Score:  " + currentScore + "         High Score:  " + HighScore.topScore);


        Debug.Log("Current Score is " + currentScore);

    }
		

}
