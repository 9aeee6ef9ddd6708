/*
 * Holds a respin button and its bet label. Setting betMoney updates both.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

[Serializable]
public class WheelSpin {
    [SerializeField]
    private Text BetText;

    [SerializeField]
    private Button RespinButton;
    public Button respinButton { get { return RespinButton; } }

    private int betmoney;
    public int betMoney {
        get { return betmoney; }
        // Non-positive values keep the previous amount but disable the button and hide the label.
        set {
            betmoney = (value > 0 ? value : betmoney);
            BetText.gameObject.SetActive(respinButton.interactable = value > 0);
            BetText.text = betMoney.ToString();
        }
    }
}
