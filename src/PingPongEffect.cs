using UnityEngine;

public class PingPongEffect : MonoBehaviour {
	private void TweenIn(){
		iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9, "y", 0.9,"time", 0.75));
		// Each tween schedules the other after 0.35 s, so the scale pulse loops every 0.7 s.
		Invoke("TweenOut", 0.35f);
	}

	private void TweenOut(){
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1, "y", 1, "time", 0.75));
		Invoke("TweenIn", 0.35f);

	}
	// Use this for initialization
	void Start () {
		TweenIn();
		
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
