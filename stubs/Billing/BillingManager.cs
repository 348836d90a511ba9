// Stand-in for the platform's billing bridge: there is no store here, so every purchase answers
// unpaid (CostFail) a frame later, as the store's callback would come. Only a test's own call to
// AnswerNextPaid makes the next purchase answer paid (CostSuccess).
using System.Collections;
using UnityEngine;

public class BillingManager : MonoBehaviour
{
    public static BillingManager instance;

    bool nextPaid;

    void Awake()
    {
        instance = this;
    }

    /// <summary>For tests only: the next purchase is answered as paid.</summary>
    public void AnswerNextPaid()
    {
        nextPaid = true;
    }

    /// <summary>Starts a purchase of the cost (the game's CostInfo), answered on a later frame.</summary>
    public void DoBilling(MonoBehaviour cost)
    {
        string answer = nextPaid ? "CostSuccess" : "CostFail";
        nextPaid = false;
        Debug.Log("[BillingManager] " + answer);
        StartCoroutine(Answer(cost, answer));
    }

    IEnumerator Answer(MonoBehaviour cost, string answer)
    {
        yield return null;
        cost.GetType().GetMethod(answer).Invoke(cost, null);
    }
}
