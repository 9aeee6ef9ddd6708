/*
 * Animates a spinning coin that pops out at a given transform, drifts to a random nearby point,
 * flies to Coinpool.goal, then shrinks and destroys itself. Awake creates the one DOTween
 * sequence, CoineffectInit fills and starts it, and its completion runs CoinCB, which also calls
 * CoinCB on the Coinpool attached to the main stage UI.
 */
using UnityEngine;
using DG.Tweening;

public class CoinAnimation : MonoBehaviour
{
    public float Yturningspeed;                //Y軸旋轉速度
    public float Xturningspeed;                //X軸旋轉速度
    public float Xrange;                    //水平偏離範圍所設定的變量
    public float Yrange;                    //垂直偏離範圍所設定的變量
    private Sequence seq;
    void Awake()
    {
        seq = DOTween.Sequence();
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The speeds are scaled by ten in degrees per second, e.g. Yturningspeed 36 spins the coin
        // 360 degrees a second about Y.
        this.transform.Rotate(10 * Xturningspeed * Time.deltaTime, 10 * Yturningspeed * Time.deltaTime, 0);                                                                  //幣旋轉
    }

    public void CoineffectInit(Transform popout)
    {
        this.transform.localScale = new Vector3(0, 0, 0);
        // Depth is pinned to 10 whatever popout's z is.
        this.transform.position = new Vector3(popout.transform.position.x, popout.transform.position.y, 10);
        seq.Append(this.transform.DOScale(new Vector3(0.15f, 0.15f, 0.15f), 0.5f));
        Vector3 changeVector = new Vector3(this.transform.position.x + Random.Range(-Xrange, Xrange), this.transform.position.y + Random.Range(-Yrange, Yrange), this.transform.position.z);
        // Join runs this 1s drift alongside the 0.5s scale-up, so the 0.4s goal move starts at 1s
        // and the sequence lasts 1.6s including the 0.2s pause.
        seq.Join(this.transform.DOMove(changeVector, 1f).SetEase(Ease.OutQuint));
        Vector3 goalvector = new Vector3(Coinpool.goal.position.x, Coinpool.goal.position.y, this.transform.position.z);
        seq.Append(this.transform.DOMove(goalvector, 0.4f));
        seq.AppendInterval(0.2f);
        seq.Rewind(true);
        CoinPlay();
    }

    void CoinPlay()
    {
        seq.OnComplete(() =>
        {
            CoinCB();
        })
        .Play();

    }

    void CoinCB()
    {
        this.transform.DOScale(new Vector3(0, 0, 0), 0.2f).OnComplete(() =>
        {
            DestroySelf();
        });
        UIManager.instance.GetUI<MainStageUI>(true).Coinpool.GetComponent<Coinpool>().CoinCB();

    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
    }
}
