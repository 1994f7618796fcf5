// A stand-in for the car controller package, not a rebuild: no driving physics, no input, no
// sound. It keeps the flags that the game reads and the triggers that set them: the finish
// completes the level, a checkpoint becomes the respawn point.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public static RCC_CarControllerV3 mee;
    public bool IsLevelCompleted;
    public bool isCheckpointHit;
    public GameObject RespawnPoint;

    void Awake()
    {
        mee = this;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Finish")
        {
            IsLevelCompleted = true;
            GameManager.mee.LoadLevelComplete();
        }
        if (other.gameObject.tag == "Checkpoint")
        {
            isCheckpointHit = true;
            RespawnPoint = other.gameObject;
        }
    }
}
