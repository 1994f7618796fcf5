// A plain stand-in for the ads-and-billing service, not a rebuild: it shows no ad and plays no
// video, and it sells nothing. Left out: ad networks, stores and receipts. A rewarded video counts
// as watched to the end unless a test marks it skipped; a purchase is answered unpaid, and only a
// test's own call may set AnswerPaid.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    public enum PageType { Menu, LvlSelection, Upgrade, InGame, PreLF, LF, LC }

    /// <summary>Set by tests only.</summary>
    public bool VideoSkipped, AnswerPaid;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void RunActions(PageType page, int level, int coins = 0)
    {
        Debug.Log("AdManager: no ad on page " + page + " (level " + level + ", coins " + coins + ")");
    }

    public void ShowRewardVideoWithCallback(Action<bool> callback)
    {
        Debug.Log("AdManager: rewarded video " + (VideoSkipped ? "skipped" : "watched"));
        callback(!VideoSkipped);
    }

    public void BuyItem(int item, bool flag, Action<bool> onResult = null)
    {
        Debug.Log("AdManager: BuyItem " + item + " answered " + (AnswerPaid ? "paid" : "unpaid"));
        if (onResult != null) onResult(AnswerPaid);
    }

    public void ShowMoreGames()
    {
        Debug.Log("AdManager: ShowMoreGames");
    }
}
