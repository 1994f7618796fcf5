/*
 * When an object tagged Goods collides with this script's object, it opens GameManager's continue
 * popup, destroys the object named Goods and, if resumes are unlocked, swaps the video buttons for
 * ContinueBtn; mee lets StartLevelTime call that swap too.
 */
using UnityEngine;

public class LevelFailScript : MonoBehaviour
{
    public static LevelFailScript mee;
    void Awake()
    {
        mee = this;
    }
	void Start () 
    {
	
	}
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Goods")
        {
            Debug.Log("Watch video to continue set active");
            GameManager.mee.ShowresumePage();
            Destroy(GameObject.Find("Goods"));
            if (PlayerPrefs.GetInt(GameEnums.UnlockAllresumes) == 1)
            {
                SetWatchVideoBtns();
            }
        }
    }

    public void SetWatchVideoBtns()
    {
        GameManager.mee.WatchVideoBtn.SetActive(false);
        GameManager.mee.UnlockResumesAlwaysBTn.SetActive(false);
        GameManager.mee.ContinueBtn.SetActive(true);
    }
}
