using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One voucher card on the draw table: flies in, washes, is picked and turned over to show its item.
/// The digits in its name are its index in QuanotraController.Cards.
/// </summary>
public class Cardmove : MonoBehaviour, IPointerClickHandler
{
    public bool IsPlaying;

    const float MoveTime = 0.3f;
    const float TurnTime = 0.3f;
    const float ShowTime = 1f;

    private QuanotraController Controller
    {
        get { return GetComponentInParent<QuanotraController>(); }
    }

    public void Reset()
    {
        transform.localRotation = Quaternion.identity;
        IsPlaying = false;
    }

    // Flies from the stack to slot index of the 4 x 3 grid.
    public void CardIn(int index)
    {
        IsPlaying = true;
        transform.DOScale(new Vector3(95f, 1f, 95f), MoveTime);
        transform.DOLocalMove(new Vector3(-240 + 150 * (index % 4), 0, 190 - 190 * (index / 4)), MoveTime).OnComplete(() => IsPlaying = false);
    }

    // Out to a free scatter spot and back to the stack; the controller deals once every card is back.
    public void WashCard()
    {
        IsPlaying = true;
        int[,] pos = Controller.getWashCardsPos();
        transform.DOLocalMove(new Vector3(pos[0, 0], 0, pos[0, 1]), MoveTime).OnComplete(() =>
            transform.DOLocalMove(Vector3.zero, MoveTime).OnComplete(() =>
            {
                IsPlaying = false;
                Controller.setStatus(gameObject);
            }));
    }

    // Turns the card face up after delay seconds.
    public void show(float delay)
    {
        IsPlaying = true;
        transform.DOLocalRotate(new Vector3(0, 0, 180), TurnTime).SetDelay(delay).OnComplete(() => IsPlaying = false);
    }

    // The picked card's outro with its prize: it turns face down again and leaves the table (the next
    // deal and the count of cards taken go by the cards still active), then done runs.
    public void CardOut(System.Action done, SSimpleItem item)
    {
        IsPlaying = true;
        transform.DOLocalRotate(Vector3.zero, TurnTime).SetDelay(ShowTime).OnComplete(() =>
        {
            IsPlaying = false;
            gameObject.SetActive(false);
            done();
        });
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        Click(true);
    }

    // A player's pick needs the picking turn, once the paid draw has dealt the cards face down. The
    // drawn item is shown on this card under the mask, then the other cards are turned over.
    public void Click(bool check)
    {
        QuanotraController controller = Controller;
        if (check && (IsPlaying || !controller.IsChoseCard))
            return;
        controller.IsCardCanClick = false;
        controller.CardCilck(this, () =>
        {
            controller.m_CardMask.gameObject.SetActive(true);
            show(0);
            this.InvokeCoroutine(() =>
            {
                controller.m_CardMask.gameObject.SetActive(false);
                controller.ShowCard();
            }, TurnTime + ShowTime);
        });
    }
}
