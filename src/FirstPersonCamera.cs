/*
 * Turns MParent around the vertical axis by the accumulated horizontal mouse movement, scaled by
 * speedH, while Swipe is on; SwipeEnabler and SwipeDisable switch it.
 */
using UnityEngine;
public class FirstPersonCamera : MonoBehaviour
{

    public GameObject MParent;

    private float yaw = 0.0f;
    private float pitch = 0.0f;
    public float speedH = 2.0f;
    public float speedV = 2.0f;
    public bool Swipe;

    void Update()
    {
        if (Swipe)
        {
            yaw += speedH * Input.GetAxis("Mouse X");
            pitch -= speedV * Input.GetAxis("Mouse Y");
            // X and Z angles are set to zero every frame.
            MParent.transform.eulerAngles = new Vector3(0, yaw, 0);
        }
    }

    public void SwipeEnabler()
    {
        Swipe = true;
    }

    public void SwipeDisable()
    {
        Swipe = false;
    }
}
