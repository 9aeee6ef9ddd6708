// Settings of the money part: the points (cash) an account starts with, and the products of the purchase list
// (C_PURCHASE_DATA_LIST_REQUEST) with what each costs and gives. Type is the game's PurchaseType: 0 buys points in
// the store, 1 changes points to coins, 2 and 4 are the monthly and weekly cards (Days long, FirstPay into the bank
// at once, DailyPay a day as a bank rebate), 3 changes any amount of points at the rate To/From.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public long CashPoint;
        public List<ProductSetting> Products = new List<ProductSetting>();

        public class ProductSetting
        {
            public string Id;
            public int Type;
            public string StoreProductId = "";
            public string FromText = "";
            public double From;
            public string ToText = "";
            public int To;
            public int Days;
            public long FirstPay;
            public long DailyPay;
        }
    }
}
