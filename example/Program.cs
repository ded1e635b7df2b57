// Does Unity's part: builds the FlappySydano scene in code and turns one frame per typed line,
// holding the keys the line names (space, escape); a blank line holds none.
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Application.loader = Load;
        Application.LoadLevel("FlappySydano");
        for (string line; !Application.quit && (line = System.Console.ReadLine()) != null;)
        {
            Input.keys = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            Object.Frame();
        }
    }

    public static void Load(string level)
    {
        var sydano = Box(new Vector3(-5, 0, 0), 1, 1);
        sydano.tag = "Player";
        sydano.AddComponent<Rigidbody2D>().gravityScale = 0;
        sydano.AddComponent<AudioSource>();
        sydano.AddComponent<SydanoController>();
        var master = new GameObject().AddComponent<GameMaster>();
        master.titlePage = new GameObject().transform;
        master.groundTile = new Transform { prefab = at =>
        {
            var tile = Box(at, 1, 1);
            tile.AddComponent<GroundMovement>().ground = tile.transform;
            tile.AddComponent<SydanoCollide>();
            tile.AddComponent<AudioSource>();
            return tile;
        } };
        master.obstacle = new Transform { prefab = at =>
        {
            Part<SydanoCollide>(at + new Vector3(0, 10.5f, 0), 12);
            Part<SydanoCollide>(at + new Vector3(0, -5.5f, 0), 12);
            return Part<PipePickup>(at + new Vector3(0, 2.5f, 0), 4);
        } };
        new GameObject().AddComponent<HighScore>();
        Box(new Vector3(-16, 0, 0), 1, 40).AddComponent<destroyScript>();
    }

    static GameObject Box(Vector3 at, float width, float height)
    {
        var box = new GameObject();
        box.transform.position = at;
        box.AddComponent<Collider2D>().size = new Vector2(width, height);
        return box;
    }

    // One part of an obstacle: a pipe (SydanoCollide) or the gap (PipePickup).
    static GameObject Part<T>(Vector3 at, float height) where T : MonoBehaviour, new()
    {
        var part = Box(at, 2, height);
        part.AddComponent<PipeController>().pipes = part.transform;
        part.AddComponent<T>();
        part.AddComponent<AudioSource>();
        return part;
    }
}
