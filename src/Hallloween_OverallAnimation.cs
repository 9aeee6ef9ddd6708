/*
 * Plays the full-board win effect for a line type. It tints every listed mesh by colour group,
 * plays two sounds and sets the menu score. It then starts the symbol animations at indices 0–8,
 * waits three seconds, stops them and hides itself.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Hallloween_OverallAnimation : MonoBehaviour
{
    public GameObject[] Effects;
    public MeshRenderer[] MeshRenderers;
    public HalloweenSlotMachine m_slotMachine;
    public SlotMenu slotMenu;

    public IEnumerator ShowOverall(string _type, int score)
    {
        gameObject.SetActive(true);
        Color _color = Color.white;
        // The three symbols of a colour group and their mixed form share a half-transparent tint,
        // and any other type string leaves the tint white.
        switch (_type)
        {
            case "10":
            case "11":
            case "12,11,10_MIX":
                _color = new Color(1, 0.06666667f, 0.06666667f, 0.5f);
                break;
            case "4":
            case "5":
            case "6,5,4_MIX":
                _color = new Color(0.7058824f, 0.32941177f, 0.1254902f, 0.5f);
                break;
            case "7":
            case "8":
            case "9,8,7_MIX":
                _color = new Color(0f, 0.91764706f, 1f, 0.5f);
                break;
            case "1":
            case "2":
            case "3,2,1_MIX":
                _color = new Color(0.039215688f, 0.44313726f, 0.1254902f, 0.5f);
                break;
        }
        for (int i = 0; i < MeshRenderers.Length; i++)
        {
            // Only the first material of each renderer gets the tint, through its "_TintColor"
            // property.
            MeshRenderers[i].materials[0].SetColor("_TintColor", _color);
        }
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_ShowAll, false, 0, 0.8f);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_ShowAllEffect, false, 0, 0.8f);
        // Indices 0 through 8 are passed to both play and stop, so the same nine symbols that
        // start also stop.
        int[] symbols = { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
        m_slotMachine.SymbolAnimPlay(symbols);
        // The score is assigned, replacing the menu's value, not added to it.
        slotMenu.Score = score;
        yield return new WaitForSeconds(3);
        m_slotMachine.SymbolAnimStop(symbols);
        gameObject.SetActive(false);
    }
}
