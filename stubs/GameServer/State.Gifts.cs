// State of gifts: the gift orders between characters (the coins, fee and items a sender puts in, the stage each
// has reached with the times of each step). The sender's final give checks the bank part's Account.BankPassword.
using System.Collections.Generic;

namespace GameServer
{
    public class GiftOrder
    {
        public long Id;
        public Character Sender;
        public Character Target;
        public long Gold;
        public long Charge;
        public Dictionary<string, SSimpleItem> Items = new Dictionary<string, SSimpleItem>();
        public int Stage;
        public List<int> Stages = new List<int>();
        public bool Success;
        public long CreateTime;
        public long AnswerTime;
        public long CompleteTime;
        public long SendBackTime;
        /// <summary>0 while the order waits on someone; then it belongs to the records.</summary>
        public long FinishTime;

        public void Move(int stage)
        {
            Stage = stage;
            Stages.Add(stage);
        }

        /// <summary>The order as the given character sees it.</summary>
        public NotifyData View(Character viewer)
        {
            return new NotifyData
            {
                orderID = Id, orderNumber = Id.ToString("D8"), stage = Stage, stageList = new List<int>(Stages), isSender = viewer == Sender,
                isSuccess = Success, senderName = Sender.Name, targerName = Target.Name, facePhoto = (viewer == Sender ? Target : Sender).Facephoto,
                goldCoin = Gold, charge = Charge, items = Items, createTime = CreateTime, answerTime = AnswerTime, completeTime = CompleteTime,
                sendBackTime = SendBackTime, orderFinishTime = FinishTime,
            };
        }
    }

    public partial class State
    {
        public readonly List<GiftOrder> GiftOrders = new List<GiftOrder>();
    }
}
