using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One table entry in the baccarat hall list: players, minimum bet, trial mark and result board.
/// </summary>
public class Bacr_IntroTable : MonoBehaviour
{
    public string index;
    public bool isTrail;
    public Text PlayerNum;
    public Image TrailIcon;
    public Image NomralIcon;
    public Text Bet;
    public Text Banker;
    public Text Player;
    public Text Tie;
    public Bacr_BoardDraw Draw;
}
