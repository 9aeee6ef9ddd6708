using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The lobby's coin effects: a burst where a reward comes from, coins (CoinAnimation) flying from there to
/// the balance (goal), and a rising text with the amount.
/// </summary>
public class Coinpool : MonoBehaviour
{
    private const long MoneyPerCoin = 200;
    private const int MaxCoins = 15;

    public static Transform goal;

    public Transform Goal;
    public GameObject CoinPrefab;
    public GameObject BornPrefab;
    public GameObject PopoutPrefab;

    private int m_FlyingCoins;

    public void Borneffect(Transform from)
    {
        GameObject born = Instantiate(BornPrefab, transform);
        born.transform.position = from.position;
        Destroy(born, 1.5f);
    }

    /// <summary>
    /// One coin per MoneyPerCoin of the amount, at least one and at most MaxCoins.
    /// </summary>
    public void CoinInit(long money, Transform from)
    {
        long count = System.Math.Min(System.Math.Max(money / MoneyPerCoin, 1), MaxCoins);
        goal = Goal;
        for (int i = 0; i < count; i++)
        {
            m_FlyingCoins++;
            Instantiate(CoinPrefab, transform).GetComponent<CoinAnimation>().CoineffectInit(from);
        }
    }

    /// <summary>
    /// A coin reached the balance; the last one makes the lobby head flash.
    /// </summary>
    public void CoinCB()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin, false, 0f, 0.8f);
        if (--m_FlyingCoins <= 0)
        {
            m_FlyingCoins = 0;
            UIManager.instance.GetUI<MainStageUI>(true).HeadFlash();
        }
    }

    public void moneypopout(string text, Transform at, bool isMoney = false)
    {
        GameObject pop = moneypopoutForItemBox(text, at, isMoney);
        pop.transform.DOLocalMoveY(pop.transform.localPosition.y + 100f, 1.5f).OnComplete(() => Destroy(pop));
    }

    /// <summary>
    /// The text stays until its owner removes it; isMoney shows the coin icon beside it.
    /// </summary>
    public GameObject moneypopoutForItemBox(string text, Transform at, bool isMoney)
    {
        GameObject pop = Instantiate(PopoutPrefab, transform);
        pop.transform.position = at.position;
        pop.GetComponentInChildren<Text>().text = text;
        pop.transform.Find("Icon").gameObject.SetActive(isMoney);
        return pop;
    }
}
