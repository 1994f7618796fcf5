// A stand-in for the car controller package's driving camera: it keeps its target and nothing
// more. Left out: following, orbiting and every camera mode.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera mee;
    public GameObject Target;

    void Awake()
    {
        mee = this;
    }

    public void SetPlayerCar(GameObject player)
    {
        Target = player;
    }
}
