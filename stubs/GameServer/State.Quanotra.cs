// The card draw's tables (QUANOTRA): a machine of a hall keeps the cards of its round still on the table, how many
// the round has drawn and the prizes of its last draw, whether that draw is turned over yet; each hall keeps its record
// of prizes won.
using System.Collections.Generic;

namespace GameServer
{
    public class QuanotraTable
    {
        public List<SSimpleItem> Cards;         // the cards still on the table (null: no prize)
        public int Drawn;                       // cards drawn this round
        public List<SSimpleItem> Last;          // the prizes of the last draw (what turning the card over shows)
        public bool Turned = true;              // the last single draw has been turned over
    }

    public partial class State
    {
        private readonly Dictionary<Machine, QuanotraTable> m_quanotraTables = new Dictionary<Machine, QuanotraTable>();
        public readonly Dictionary<string, List<MarqueeTextContainer>> QuanotraRecords = new Dictionary<string, List<MarqueeTextContainer>>();

        public QuanotraTable QuanotraTable(Machine m)
        {
            QuanotraTable t;
            if (!m_quanotraTables.TryGetValue(m, out t))
            {
                m_quanotraTables[m] = t = new QuanotraTable();
                QuanotraNewRound(m.Hall, t);
            }
            return t;
        }

        /// <summary>Lays out the hall's cards in a new order (State.Random) and starts the round's count.</summary>
        public void QuanotraNewRound(string hall, QuanotraTable t)
        {
            List<SSimpleItem> cards = new List<SSimpleItem>(Settings.QuanotraHalls.Find(h => h.Hall == hall).Cards);
            t.Cards = new List<SSimpleItem>();
            while (cards.Count > 0)
            {
                int i = Random.Next(cards.Count);
                t.Cards.Add(cards[i]);
                cards.RemoveAt(i);
            }
            t.Drawn = 0;
            t.Turned = true;
        }
    }
}
