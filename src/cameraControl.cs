/*
 * Holds a single static flag, SliderPulled, that this class never sets or reads.
 */
using UnityEngine;

public class cameraControl : MonoBehaviour {
	public static bool SliderPulled;
}
