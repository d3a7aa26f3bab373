/*
 * Builds a level strip by laying out two locations, Dump and then Atlantida, along one shared
 * integer x cursor. Init clears earlier obstacles, resets the cursor and calls CreateLocation for
 * each location type in turn. CreateLocation advances the cursor through a safe span, a normal
 * span and a transition span, and fills the normal span with random obstacles and goodies placed
 * by CreateObstacles. Each spawned object is kept in a list so the next Init can destroy it. The
 * order of calls matters, because each CreateFloor call starts where the previous one left
 * startPosition.
 */
using System.Collections.Generic;
using UnityEngine;

public class Generator : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, and any later Generator replaces it, so the static instance points at the most
    /// recently awakened one.
    /// </summary>
    private static Generator _instance;
    public static Generator instance { get { return _instance;} }

    public enum LocationType {Dump, Atlantida, Transition};
    public enum ObjectType {Obstacles, Goodies, None};

    public float goodiesChance;

    public int maxObstacleDistance;
    public int minObstacleDistance;

    public Transform[] goodies;
    public Transform[] obstaclesDump;
    public Transform[] obstaclesAtlantida;
    public Transform[] floorsTransition;
    public Transform[] floorsDump;
    public Transform[] floorsAtlantida;
    
    public Transform obstacleParent;
    public Transform floorParent;
    public Transform goodiesParent;
    public Transform floorCollider;

    /// <summary>
    /// Built in Awake from eight entries: one Goodies, five Obstacles and two None. CreateObstacles
    /// draws one entry for each step.
    /// </summary>
    private FairRandomObject<ObjectType> randomObstaclesType;

    private FairRandomObject<Transform> randomGoodies;
    private FairRandomObject<Transform> randomObstaclesDump;
    private FairRandomObject<Transform> randomObstaclesAtlantida;

    /// <summary>
    /// Every object that CreateObject spawns is added here, so that DestroyObstacles can remove a
    /// whole layout before a rebuild.
    /// </summary>
    List<GameObject> obstaclesPool;

    public int normalRoomLenght = 200;
    public int transitionRoomLenght = 20;
    public int safeRoomLenght = 20;
    public float cellsLenght = 2;

    /// <summary>
    /// Shared x cursor in cells. Only CreateFloor advances it, and Init resets it to 0.
    /// </summary>
    int startPosition = 0;

    /// <summary>
    /// Locations are built in a fixed order, and Atlantida starts wherever Dump's transition span
    /// ended.
    /// </summary>
    public void Init()
    {
        DestroyObstacles();
        startPosition = 0;
        CreateLocation(LocationType.Dump);
        CreateLocation(LocationType.Atlantida);
    }

    void Awake()
    {
        _instance = this;

        // Prefab arrays are filled from Resources folders, which replaces anything assigned in the
        // Inspector, before the random pickers below are built from them.
        goodies = Resources.LoadAll<Transform>("Goodies");
        obstaclesDump = Resources.LoadAll<Transform>("Obstacles/Dump");
        obstaclesAtlantida = Resources.LoadAll<Transform>("Obstacles/Atlantida");
        floorsTransition = Resources.LoadAll<Transform>("Floors/Transition");
        floorsDump = Resources.LoadAll<Transform>("Floors/Dump");
        floorsAtlantida = Resources.LoadAll<Transform>("Floors/Atlantida");

        randomObstaclesType = new FairRandomObject<ObjectType>(
            ObjectType.Goodies,
            ObjectType.Obstacles,
            ObjectType.Obstacles,
            ObjectType.Obstacles,
            ObjectType.Obstacles,
            ObjectType.Obstacles,
            ObjectType.None,
            ObjectType.None
        );

        randomGoodies = new FairRandomObject<Transform>(goodies);
        randomObstaclesDump = new FairRandomObject<Transform>(obstaclesDump);
        randomObstaclesAtlantida = new FairRandomObject<Transform>(obstaclesAtlantida);

        obstaclesPool = new List<GameObject>();
    }

    void Start()
    {
        Init();
    }

    /// <summary>
    /// Cursor trace with the defaults safe=20, normal=200, transition=20, starting at 0: the safe
    /// floor moves it to 24, obstacles fill 24..224, the normal floor moves it to 224 and the
    /// transition moves it to 248, where the next location begins.
    /// </summary>
    void CreateLocation(LocationType type)
    {
        //StartTop
        CreateFloor(safeRoomLenght, startPosition, type);
        // Runs after the safe floor so that obstacles begin past the safe span, from the updated
        // startPosition.
        CreateObstacles(startPosition, normalRoomLenght, maxObstacleDistance, minObstacleDistance, type);
        //EndTop
        CreateFloor(normalRoomLenght, startPosition, type);
        //End
        CreateFloor(transitionRoomLenght, startPosition, LocationType.Transition);
    }

    void CreateObstacles(int startPos, int locationLenght, int maxObstacleDistance, int minObstacleDistance, LocationType locationType)
    {
        int i = startPos;
        int end = startPos + locationLenght;

        // The end is inclusive, so an object may end exactly on it. A distance is drawn on every
        // pass, including passes where nothing is placed, so None entries leave gaps.
        while (i <= end)
        {
            Transform obj = null;
            Obstacles obst;

            // The integer Random.Range excludes its maximum, which is why 1 is added. With min 3
            // and max 5 the gap is 3, 4 or 5.
            int distance = Random.Range(minObstacleDistance, maxObstacleDistance+1);
            obj = SelectGameObject(randomObstaclesType.Next, locationType);

            if (obj)
            {
                obst = obj.GetComponent<Obstacles>();

                // Odd start cells are moved to the next even cell. For example, i=25 with width 3
                // places the object at 26 and then moves i to 29 before the gap is added.
                if (i % 2 != 0)
                {
                    i += 1;
                }

                // Objects that would run past the end are skipped, although the cursor still
                // advances by the drawn distance.
                if (i + obst.width <= end)
                {
                    CreateObject(obj, i);
                    i += obst.width;
                }
            }

            i = i + distance;
        }
    }

    /// <summary>
    /// Obstacles in a Transition location match no inner case and yield null, as None does, so no
    /// object is placed there.
    /// </summary>
    Transform SelectGameObject(ObjectType objType, LocationType locType)
    {
        Transform obj = null;

        switch (objType)
        {
            case ObjectType.Goodies:
                obj = randomGoodies.Next;
                break;
            case ObjectType.Obstacles:
                switch(locType)
                {
                    case LocationType.Dump:
                        obj = randomObstaclesDump.Next;
                        break;
                    case LocationType.Atlantida:
                        obj = randomObstaclesAtlantida.Next;
                        break;
                }
                break;
            case ObjectType.None:
                return null;
            default:
                break;
        }

        return obj;
    }

    void CreateObject(Transform obj, int xPos)
    {
        Transform temp = Instantiate(obj);

        temp.transform.SetParent(obstacleParent);
        // Only x comes from the cursor. y is kept from the freshly instantiated object's world
        // position, which is then used as a local y under obstacleParent.
        temp.transform.localPosition = new Vector2(xPos, temp.transform.position.y);

        obstaclesPool.Add(temp.gameObject);
    }

    void DestroyObstacles()
    {
        foreach (GameObject g in obstaclesPool)
        {
            Destroy(g);
        }
        obstaclesPool.Clear();
    }

    /// <summary>
    /// Moves in steps of eight cells until it reaches or passes start+width, so spans round up to a
    /// multiple of 8. For example, start 0 with width 20 goes 0, 8, 16, 24, leaving startPosition
    /// at 24.
    /// </summary>
    void CreateFloor(int width, int start, LocationType type)
    {
        int i = start;

        while (i < start + width)
        {
            int cells = 4;
            i = i + cells * 2;
        }

        startPosition = i;
    }

    Vector2 GetFloorPos(int startCell)
    {
        return new Vector2(startCell, 0);
    }
}
