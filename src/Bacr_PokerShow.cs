/*
 * Drives the baccarat table view through coroutines that read both hands from the shared
 * Bacr_DataBase instance. Card faces are cached by card index in m_Textures, and GetTexture gives
 * null for an index not yet loaded through LoadBacrDataTexture. Wash, burn, red card, deal and
 * show stop all running coroutines first. OpenCard and HitPoker start theirs without stopping
 * others. Opening a side's last card reports that side's point to the parent BacrMainConsole.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Baccarat card table: the shoe, shuffling, burning, dealing, opening (flat or squeezed), hits with
/// the red cut card, the result showing and the cards' textures, looked up by card index.
/// </summary>
public class Bacr_PokerShow : MonoBehaviour
{
    /// <summary>
    /// SetPokerEnd uses these values as indexes into ShoeEndTexture: Normal 0, Red 1, Black 2.
    /// </summary>
    public enum PokerNextTexture { Normal, Red, Black }
    public enum WhosTrun { Player, Banker }
    public enum HitPokerKind { Player, Banker, P_and_B }

    /// <summary>
    /// Squeeze view: the card image gets the face texture, and the animation object is shown for
    /// the view interval.
    /// </summary>
    [Serializable]
    public struct ViewCard
    {
        public Poker_AnimEvent mAnim;
        public RawImage card;
    }

    public GameObject DisGroup;
    public GameObject Mask;
    public GameObject RedPoker;
    public GameObject WashPoker;
    public ViewCard mVeiwCard;
    public RawImage ShoeEnd;
    public Texture[] ShoeEndTexture;
    public RawImage[] PlayerPoker;
    public RawImage[] BankerPoker;
    public RawImage DisCardPoker;
    public Texture BackTexture;

    /// <summary>
    /// Seconds the shuffle object stays visible before the done callback runs.
    /// </summary>
    const float WASH_TIME = 3f;
    /// <summary>
    /// Face textures by card index. An entry is only replaced after SetAllPokerTexture removes it.
    /// </summary>
    private Dictionary<int, Texture> m_Textures = new Dictionary<int, Texture>();
    /// <summary>
    /// Set by SetOpenKind; a non-zero value makes OpenOne squeeze that side's cards before showing
    /// them.
    /// </summary>
    private byte m_PlayerOpenAct, m_BankerOpenAct;

    private Bacr_DataBase Data
    {
        get { return InstanceMaker<Bacr_DataBase>.Instance; }
    }

    public void SetPokerEnd(PokerNextTexture kind)
    {
        // A kind past the end of the array leaves the shoe texture as it is; for example Black (2)
        // with two textures does nothing.
        if ((int)kind < ShoeEndTexture.Length)
            ShoeEnd.texture = ShoeEndTexture[(int)kind];
    }

    public void SetMask(bool on)
    {
        Mask.SetActive(on);
        // Alpha is forced to 1 and the color kept, so a mask faded elsewhere shows fully; this
        // also runs when turning it off.
        Color c = Mask.GetComponent<Image>().color;
        Mask.GetComponent<Image>().color = new Color(c.r, c.g, c.b, 1);
    }

    public void LoadBacrDataTexture(int[] cardIndexes)
    {
        foreach (int index in cardIndexes)
        {
            // Only indexes not yet cached are loaded, so repeated calls for the same card do no
            // extra loading.
            if (!m_Textures.ContainsKey(index))
                m_Textures[index] = ResourceCenter.instance.getResource(Bacr_AMFConfig.instance.GetCardInfor(index).text, ".png", "Textures/Bacr/Poker/") as Texture;
        }
    }

    Texture GetTexture(int index)
    {
        Texture tex;
        return m_Textures.TryGetValue(index, out tex) ? tex : null;
    }

    // Reloads the faces of the cards in both hands.
    public void SetAllPokerTexture(bool reset)
    {
        // False returns at once, leaving the cache and Bacr_DataBase.NeedRestTexture as they were.
        if (!reset)
            return;
        List<int> indexes = new List<int>();
        foreach (BacrCard card in Data.playerCards)
            indexes.Add(card.index);
        foreach (BacrCard card in Data.bankerCards)
            indexes.Add(card.index);
        // Removing first is needed because LoadBacrDataTexture skips indexes it already holds.
        indexes.ForEach(i => m_Textures.Remove(i));
        LoadBacrDataTexture(indexes.ToArray());
        Bacr_DataBase.NeedRestTexture = false;
    }

    void SetCard(RawImage slot, BacrCard card, bool open)
    {
        slot.gameObject.SetActive(true);
        slot.texture = open ? GetTexture(card.index) : BackTexture;
    }

    public void HidePoker()
    {
        foreach (RawImage slot in PlayerPoker)
            slot.gameObject.SetActive(false);
        foreach (RawImage slot in BankerPoker)
            slot.gameObject.SetActive(false);
        DisCardPoker.gameObject.SetActive(false);
        mVeiwCard.mAnim.gameObject.SetActive(false);
    }

    public void WashCard(Action done)
    {
        // Any running deal, burn or open is cancelled before shuffling, so their remaining steps
        // never run.
        StopAllCoroutines();
        HidePoker();
        StartCoroutine(Wash(done));
    }

    IEnumerator Wash(Action done)
    {
        WashPoker.SetActive(true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Play_event_dealt, false, 0, 0.8f);
        yield return new WaitForSeconds(WASH_TIME);
        WashPoker.SetActive(false);
        if (done != null)
            done();
    }

    // Burning: the selected card is shown face up, then it and discardCount backs go to the discard tray.
    public void DisCard(BacrCard selectCard, byte discardCount)
    {
        StopAllCoroutines();
        StartCoroutine(Burn(selectCard, discardCount));
    }

    IEnumerator Burn(BacrCard selectCard, byte discardCount)
    {
        // Loads its own face, so a burn works without any earlier texture loading.
        LoadBacrDataTexture(new int[] { selectCard.index });
        SetCard(DisCardPoker, selectCard, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Baccarat_cardflip, false, 0, 0.8f);
        yield return new WaitForSeconds(Bacr_DataBase.POKERTIME_VIEW_INTERVAL);
        DisCardPoker.gameObject.SetActive(false);
        // Runs discardCount + 1 times. For example, discardCount 3 adds 4 backs: one for the shown
        // card and three more.
        for (int i = 0; i <= discardCount; i++)
        {
            // Each back is a new clone under DisGroup; nothing in this class removes them.
            GameObject back = Instantiate(DisCardPoker.gameObject, DisGroup.transform, false);
            back.GetComponent<RawImage>().texture = BackTexture;
            back.SetActive(true);
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void ShowRedCard(bool redInShoe, Action next)
    {
        StopAllCoroutines();
        StartCoroutine(RedCard(redInShoe, next));
    }

    /// <summary>
    /// With show false, next runs before the first yield, so it is called inside the StartCoroutine
    /// call.
    /// </summary>
    IEnumerator RedCard(bool show, Action next)
    {
        if (show)
        {
            RedPoker.SetActive(true);
            yield return new WaitForSeconds(Bacr_DataBase.POKERTIME_DEAL_INTERVAL);
            RedPoker.SetActive(false);
        }
        if (next != null)
            next();
    }

    // Four cards face down, player and banker in turn; the red cut card comes out after card redNum.
    public void DealCard(int redNum)
    {
        StopAllCoroutines();
        StartCoroutine(Deal(redNum));
    }

    IEnumerator Deal(int redNum)
    {
        HidePoker();
        // Even i deals to the player and odd i to the banker, with i / 2 as the slot: 0 is P0, 1
        // is B0, 2 is P1, 3 is B1.
        for (int i = 0; i < 4; i++)
        {
            List<BacrCard> cards = i % 2 == 0 ? Data.playerCards : Data.bankerCards;
            SetCard(i % 2 == 0 ? PlayerPoker[i / 2] : BankerPoker[i / 2], cards[i / 2], false);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Play_event_dealt, false, 0, 0.8f);
            yield return new WaitForSeconds(Bacr_DataBase.POKERTIME_DEAL_INTERVAL);
            // redNum is the 0-based deal step; for example, 1 shows the red card after the
            // banker's first card. A value outside 0 to 3 never shows it.
            if (i == redNum)
                yield return RedCard(true, null);
        }
    }

    public void SetOpenKind(byte playerOpenAct, byte bankerOpenAct)
    {
        m_PlayerOpenAct = playerOpenAct;
        m_BankerOpenAct = bankerOpenAct;
    }

    // Opens both first cards of one side; the player's side goes on to the banker's.
    public void OpenCard(WhosTrun who)
    {
        StartCoroutine(Open(who));
    }

    IEnumerator Open(WhosTrun who)
    {
        bool player = who == WhosTrun.Player;
        // Opens slot 0 and then slot 1 of this side.
        for (int i = 0; i < 2; i++)
            yield return OpenOne(who, i);
        yield return new WaitForSeconds(Bacr_DataBase.POKERTIME_DEAL_INTERVAL);
        // The banker call has player false, so the chain stops after one banker pass.
        if (player)
            yield return Open(WhosTrun.Banker);
    }

    // A non-zero open act squeezes the card in the view card first.
    IEnumerator OpenOne(WhosTrun who, int slot)
    {
        bool player = who == WhosTrun.Player;
        List<BacrCard> cards = player ? Data.playerCards : Data.bankerCards;
        // The squeeze only adds a view step; the card is opened flat either way.
        if ((player ? m_PlayerOpenAct : m_BankerOpenAct) != 0)
        {
            mVeiwCard.card.texture = GetTexture(cards[slot].index);
            mVeiwCard.mAnim.gameObject.SetActive(true);
            AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Play_event_squeeze_card, false, 0, 0.8f);
            yield return new WaitForSeconds(Bacr_DataBase.POKERTIME_VIEW_INTERVAL);
            mVeiwCard.mAnim.gameObject.SetActive(false);
        }
        SetCard(player ? PlayerPoker[slot] : BankerPoker[slot], cards[slot], true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Baccarat_cardflip, false, 0, 0.8f);
        yield return new WaitForSeconds(Bacr_DataBase.POKERTIME_DEAL_INTERVAL);
        // Reports only at the hand's last card: slot 1 for two cards, slot 2 after a hit.
        if (slot == cards.Count - 1)
            GetComponentInParent<BacrMainConsole>().GetPointSound(who, Point(cards));
    }

    int Point(List<BacrCard> cards)
    {
        int point = 0;
        foreach (BacrCard card in cards)
            point += Bacr_AMFConfig.instance.GetCardInfor(card.index).value;
        // Only the last digit of the sum counts: card values 7 and 8 give 15, point 5.
        return point % 10;
    }

    // Third cards; a red cut card drawn before a side's hit is shown first.
    public void HitPoker(HitPokerKind kind, bool redPlayer, bool redBanker)
    {
        StartCoroutine(Hit(kind, redPlayer, redBanker));
    }

    IEnumerator Hit(HitPokerKind kind, bool redPlayer, bool redBanker)
    {
        // Player hits the player only, Banker the banker only, and P_and_B both, player first.
        if (kind != HitPokerKind.Banker)
            yield return HitOne(WhosTrun.Player, redPlayer);
        if (kind != HitPokerKind.Player)
            yield return HitOne(WhosTrun.Banker, redBanker);
    }

    IEnumerator HitOne(WhosTrun who, bool red)
    {
        List<BacrCard> cards = who == WhosTrun.Player ? Data.playerCards : Data.bankerCards;
        // The red cut card is shown before this side's third card when red is set.
        if (red)
            yield return RedCard(true, null);
        // The third card goes to slot 2 face down and is then opened by OpenOne, which may squeeze
        // it.
        SetCard(who == WhosTrun.Player ? PlayerPoker[2] : BankerPoker[2], cards[2], false);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_Play_event_dealt, false, 0, 0.8f);
        yield return new WaitForSeconds(Bacr_DataBase.POKERTIME_DEAL_INTERVAL);
        yield return OpenOne(who, 2);
    }

    // All dealt cards face up for the result; count is the number of cards on the table.
    public void ShowPoker(byte count, Action done, bool bankerHitOnly)
    {
        StopAllCoroutines();
        // count covers both hands, player first. For example, count 5 with three cards each shows
        // all player cards and banker slots 0 and 1.
        for (int i = 0; i < Data.playerCards.Count && i < count; i++)
            SetCard(PlayerPoker[i], Data.playerCards[i], true);
        for (int i = 0; i < Data.bankerCards.Count && Data.playerCards.Count + i < count; i++)
            SetCard(BankerPoker[i], Data.bankerCards[i], true);
        if (done != null)
            done();
    }

    // The round's cards go to the discard tray.
    public void ReceivePoker()
    {
        // One back per card in both hands.
        int count = Data.playerCards.Count + Data.bankerCards.Count;
        HidePoker();
        for (int i = 0; i < count; i++)
        {
            GameObject back = Instantiate(DisCardPoker.gameObject, DisGroup.transform, false);
            back.GetComponent<RawImage>().texture = BackTexture;
            back.SetActive(true);
        }
    }
}
