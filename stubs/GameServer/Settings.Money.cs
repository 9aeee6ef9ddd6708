// Settings of the money part: the points (cash) an account starts with, and the products of the purchase list
// (C_PURCHASE_DATA_LIST_REQUEST) with what each costs and gives. Type is the game's PurchaseType: 0 buys points in
// the store, 1 changes points to coins, 2 and 4 are the monthly and weekly cards (Days long, FirstPay into the bank
// at once, DailyPay a day as a bank rebate), 3 changes any amount of points at the rate To/From. PaymentMethods are
// the web payment's methods of the PC build's deposit page (get_payment_methods) and the products each lists
// (get_payment_products); a method without products goes to the payment at once. The client asks for a tapped
// product's products by its id, so ids are numbers (its replies read pm_id as one), none shared by a method and a product.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public long CashPoint;
        public List<ProductSetting> Products = new List<ProductSetting>();

        public List<PaymentMethodSetting> PaymentMethods = new List<PaymentMethodSetting>();

        public class PaymentMethodSetting
        {
            public int Id;
            public string Title;
            public List<PaymentProductSetting> Products = new List<PaymentProductSetting>();
        }

        public class PaymentProductSetting
        {
            public int Id;
            public string Title;
        }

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
