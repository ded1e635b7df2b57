// Does Unity's part: builds the scene and turns a frame per typed line, holding its keys.
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // Set before LoadLevel, which calls this loader right after it clears the scene of objects
        // not kept.
        Application.loader = Load;
        Application.LoadLevel("FlappySydano");
        // One frame per input line: the line's space-separated words become the held keys, then
        // Frame runs as the loop step. The loop ends on Application.quit or at the end of input,
        // and an empty line gives a frame with no keys.
        for (string line; !Application.quit && (line = System.Console.ReadLine()) != null; Object.Frame())
            Input.keys = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
    }

    public static void Load(string level)
    {
        // The player box starts at (-5, 0) with gravityScale 0, so Frame moves it only once its
        // scale or velocity changes.
        var sydano = Box<SydanoController>(-5, 0, 1, 1);
        sydano.tag = "Player";
        sydano.AddComponent<Rigidbody2D>().gravityScale = 0;
        var master = new GameObject().AddComponent<GameMaster>();
        master.titlePage = new GameObject().transform;
        // Instantiate calls this with the requested position, giving a 1x1 tile whose
        // GroundMovement moves its own transform.
        master.groundTile = new Transform { prefab = at =>
        {
            var tile = Box<SydanoCollide>(at.x, at.y, 1, 1);
            tile.AddComponent<GroundMovement>().ground = tile.transform;
            return tile;
        } };
        master.obstacle = new Transform { prefab = at =>
        {
            // The upper part spans y+4.5 to y+16.5 and the lower one y-11.5 to y+0.5, so the
            // 4-high pickup at y+2.5 exactly fills the gap between them. Only the pickup is
            // returned to Instantiate.
            Part<SydanoCollide>(at.x, at.y + 10.5f, 12);
            Part<SydanoCollide>(at.x, at.y - 5.5f, 12);
            return Part<PipePickup>(at.x, at.y + 2.5f, 4);
        } };
        new GameObject().AddComponent<HighScore>();
        // It is 1 wide and 40 high at x = -16, so it covers y from -20 to 20.
        Box<destroyScript>(-16, 0, 1, 40);
    }

    static GameObject Box<T>(float x, float y, float width, float height) where T : MonoBehaviour, new()
    {
        var box = new GameObject();
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<Collider2D>().size = new Vector2(width, height);
        box.AddComponent<AudioSource>();
        box.AddComponent<T>();
        return box;
    }

    static GameObject Part<T>(float x, float y, float height) where T : MonoBehaviour, new()
    {
        var part = Box<T>(x, y, 2, height);
        part.AddComponent<PipeController>().pipes = part.transform;
        return part;
    }
}
