/*
 * Builds a drill-down grid of deposit methods, where each level can lead to child methods, then to
 * the products of a method, and finally to a payment request. The current level lives in
 * depositMethods, and each level the user enters is pushed onto parents so that Back can restore
 * it. A click on a leaf item first obtains the user's open id, then fetches that method's payment
 * products. OnPaymentProducts either shows those products as a new level or, when the response has
 * none, sends the user straight to payment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UCSS.Protocol;

[Serializable]
public class ApkDepositScrollRect : DepositScrollRect
{
    /// <summary>
    /// Items of the level currently shown. OnItemClick searches this array, and it is replaced each
    /// time the user moves down or back.
    /// </summary>
    private IPurchaseItemInfo[] depositMethods;
    /// <summary>
    /// Previously shown levels, with the most recent on top. It is created fresh by the public
    /// UpdateGridItemList, so that overload must run before OnItemClick or Back can use it.
    /// </summary>
    private Stack<IPurchaseItemInfo[]> parents;

    [UnityEngine.SerializeField]
    private DepositMethods[] extension;

    [UnityEngine.SerializeField]
    public void UpdateGridItemList(IPurchaseItemInfo[] depositMethods)
    {
        // The extension entries are placed ahead of the given methods, and only on the
        // official-web build, so the root level always starts with them there.
        List<IPurchaseItemInfo> all = new List<IPurchaseItemInfo>();
        if (DepositUIComponent.isOfficalWeb)
            all.AddRange(extension);
        all.AddRange(depositMethods);
        this.depositMethods = all.ToArray();
        parents = new Stack<IPurchaseItemInfo[]>();
        UpdateGridItemList();
    }
    private void UpdateGridItemList()
    {
        // Items that are not exactly DepositMethods are always shown, while DepositMethods are
        // shown only when pm_hidden is "n". Ids must be unique among the shown items, because
        // ToDictionary throws on a duplicate key.
        UpdateGridItemList(depositMethods.Where(x => x.GetType() != typeof(DepositMethods) || ((DepositMethods)x).pm_hidden == "n").ToDictionary(x => x.getId(), y => y));
    }
    public void OnItemClick(string key)
    {
        foreach (IPurchaseItemInfo item in depositMethods)
        {
            if (key == item.getId())
            {
                // For PointCard the current level is pushed but the shown list stays the same, so
                // a later Back pops back to this same list.
                if (key == "PointCard")
                    parents.Push(depositMethods);
                else if (item.getChilds() != null)
                {
                    parents.Push(depositMethods);
                    depositMethods = ((DepositMethods[])item.getChilds()).Select(x => (IPurchaseItemInfo)x).ToArray();
                    UpdateGridItemList();
                }
                else
                {
                    var dm0 = item as DepositMethods;
                    var dm1 = item as Payment_Products;
                    // The waiting indicator turns on before the open-id and product requests.
                    // OnPaymentProducts turns it off on error or once the products are shown.
                    UIManager.instance.SetWaitingUIshow(true, 0, false, 0);
                    if (dm0 != null || dm1 != null)
                    {
                        (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).GetUserOpenID(() =>
                        {
                            var dict = new Dictionary<string, string>();
                            dict["open_id"] = User.instance.OpenID;
                            dict["pm_id"] = key;
                            if (dm0 != null)
                            {
                                PlayerPlatform.Instance.PlayerGetPaymentProducts(dict, (json) =>
                                {
                                    OnPaymentProducts(json, dm0.pm_id);
                                });
                            }
                            else if (dm1 != null)
                            {
                                PlayerPlatform.Instance.PlayerGetPaymentProducts(dict, (json) =>
                                {
                                    // For a product item, its pp_id is passed along so the
                                    // eventual payment request names the specific product.
                                    OnPaymentProducts(json, dm1.pm_id.ToString(), dm1.pp_id);
                                });
                            }
                        });
                    }
                }
            }
        }
    }

    private void OnPaymentProducts(string json, string pm_id, string pp_id = null)
    {
        // On the "error" reply, the deposit UI is hidden and shown again to reset it, and the
        // waiting indicator is cleared.
        if (json == "error")
        {
            UIManager.instance.HideUI<DepositUI>();
            UIManager.instance.ShowUI<DepositUI>();
            UIManager.instance.SetWaitingUIshow(false);
        }
        else
        {
            var payments = UnityEngine.JsonUtility.FromJson<DeposPayments>(json);
            // A method with no product list goes straight to payment, keeping the pm_id and
            // optional pp_id from the click.
            if (null == payments.payment_products)
            {
                (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).GetUserOpenID(() =>
                {
                    PlayerSendToPayment(pm_id, pp_id);
                });
            }
            else
            {
                parents.Push(depositMethods);
                depositMethods = payments.payment_products.Select(x =>
                {
                    // Each product is stamped with the pm_id from the response, so a later click
                    // on that product carries its method id.
                    x.pm_id = payments.pm_id;
                    return (IPurchaseItemInfo)x;
                }).ToArray();

                UpdateGridItemList(depositMethods.ToDictionary<IPurchaseItemInfo, string, IPurchaseItemInfo>(x => x.getId(), y => y));
                UIManager.instance.SetWaitingUIshow(false);
            }
        }
    }

    private void PlayerSendToPayment(string pm_id, string pp_id = null)
    {
        (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).GetUserOpenID(() =>
        {
            var dict = new Dictionary<string, string>();
            dict["open_id"] = User.instance.OpenID;
            PlayerPlatform.Instance.PlayerGetPaymentMethods(dict, (json) =>
            {
                // The format builds pm_id":"<id>, so payment is only sent when the method list
                // JSON has that exact pm_id entry. For example, pm_id 12 looks for pm_id":"12.
                if (!json.Contains(string.Format("pm_id{1}:{1}{0}", pm_id, '"')) || json == "error")
                {
                    UIManager.instance.HideUI<DepositUI>();
                    UIManager.instance.ShowUI<DepositUI>();
                    UIManager.instance.SetWaitingUIshow(false);
                }
                else
                {
                    var data = new Dictionary<string, string>();
                    // pp_id is added only when the request came from a product item.
                    data.Add("pm_id", pm_id); if (pp_id != null) data.Add("pp_id", pp_id);
                    data.Add("open_id", User.instance.OpenID);
                    PlayerPlatform.Instance.PlayerSendToPayment(data);
                }
            });
        });
    }

    public bool Back()
    {
        // Returns false without changes when there is no level to go back to.
        if (parents == null || parents.Count == 0) return false;
        depositMethods = parents.Pop();
        UpdateGridItemList();
        // True while more levels remain above. After two drill-downs, the first Back leaves a
        // count of 1 and returns true, and the second leaves 0 and returns false.
        return parents.Count > 0;
    }
}
