/*
 * Swaps the scene's ground, road, wall, cliff and tree materials between a summer set and a winter
 * set, and the winter set also replaces the skybox. Start collects the tagged hill and tree
 * objects, picks the theme from the loaded level or from ThemeCount, and applies it. The two apply
 * methods are public and read the arrays Start filled, and mee exposes the instance set in Awake.
 */
using UnityEngine;
public class ChangeTexture : MonoBehaviour
{
    public static ChangeTexture mee;
    public Material Ground_Summer;
    public Material Cliff_Summer;
    public Material Road_Summer;
    public Material Wall_Summer;
    public Material Trees_04_Summer;

    public Material Ground_Winter;
    public Material Cliff_Winter;
    public Material Road_Winter;
    public Material Wall_Winter;
    public Material Trees_04_Winter;

    public Material Snow_Skybox;
    /// <summary>
    /// 0 picks the summer set and 1 the winter set; any other value applies neither unless the
    /// level overrides it in Start.
    /// </summary>
    public int ThemeCount;

    public GameObject GroundObj;
    public GameObject RoadObj;
    GameObject[] AllHills;
    GameObject[] AllTrees;
    void Awake()
    {
        mee = this;
    }
    void Start()
    {
        // Only objects active at this moment are found, and the arrays are filled once, so the
        // apply methods must not run before Start.
        AllTrees = GameObject.FindGameObjectsWithTag("Trees");
        AllHills = GameObject.FindGameObjectsWithTag("Hills");

        // Level 4 always gets winter and level 6 always summer, overriding the inspector value;
        // other levels keep it.
        if (LevelSelectionHandler.LevelToLoad == 4)
        {
            ThemeCount = 1;
        }
        if (LevelSelectionHandler.LevelToLoad == 6)
        {
            ThemeCount = 0;
        }
        if (ThemeCount == 0)
        {
            ApplyForestTexture();
        }
        if (ThemeCount == 1)
        {
            ApplySnowTexture();
        }
    }
    public void ApplyForestTexture()
    {
        GroundObj.GetComponent<MeshRenderer>().material = Ground_Summer;
        // materials returns a copy of the array, so the edited array must be assigned back; slot 0
        // is the road and slot 1 the wall, so the road renderer needs at least two slots.
        var Materials = RoadObj.GetComponent<MeshRenderer>().materials;
        Materials[0] = Road_Summer;
        Materials[1] = Wall_Summer;
        RoadObj.GetComponent<MeshRenderer>().materials = Materials;

        for (int k = 0; k < AllHills.Length; k++)
        {
            AllHills[k].gameObject.GetComponent<MeshRenderer>().material = Cliff_Summer;
        }
        for (int k = 0; k < AllTrees.Length; k++)
        {
            AllTrees[k].GetComponent<MeshRenderer>().material = Trees_04_Summer;
        }
    }
    public void ApplySnowTexture()
    {
        RenderSettings.skybox = Snow_Skybox;
        GroundObj.GetComponent<MeshRenderer>().material = Ground_Winter;
        var Materials = RoadObj.GetComponent<MeshRenderer>().materials;
        Materials[0] = Road_Winter;
        Materials[1] = Wall_Winter;
        RoadObj.GetComponent<MeshRenderer>().materials = Materials;

        for (int k = 0; k < AllHills.Length; k++)
        {
            AllHills[k].GetComponent<MeshRenderer>().material = Cliff_Winter;
        }
        for (int k = 0; k < AllTrees.Length; k++)
        {
            AllTrees[k].GetComponent<MeshRenderer>().material = Trees_04_Winter;
        }
    }
}
