using UnityEngine;

/// <summary>
/// The tutorial shown in the first level played: each ChangeTutorial shows the next page, and past
/// the last one the tutorial is saved as seen and closed.
/// </summary>
public class TutorialScript : MonoBehaviour
{
    public static TutorialScript mee;
    public GameObject[] TutorialPages;
    int PageCount;

    void Awake()
    {
        mee = this;
    }

    public void ChangeTutorial()
    {
        if (PageCount > 0)
        {
            TutorialPages[PageCount - 1].SetActive(false);
        }
        if (PageCount < TutorialPages.Length)
        {
            TutorialPages[PageCount].SetActive(true);
            PageCount++;
        }
        else
        {
            PlayerPrefs.SetInt(GameEnums.Tutorial, 1);
            GameManager.mee.CloseTutorial();
        }
    }
}
