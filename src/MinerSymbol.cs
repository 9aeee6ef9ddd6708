/*
 * Holds the image for one reel symbol and hides its effect object on Awake. Play finds the
 * sprite's index in the slot machine's symbols and passes it to the game main.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinerSymbol : MonoBehaviour
{
    [SerializeField] Image image;
    [SerializeField] GameObject effect;

    void Awake()
    {
        effect.SetActive(false);
    }

    public void SetSprite(Sprite sprite)
    {
        image.sprite = sprite;
    }

    public Sprite GetSprite()
    {
        return image.sprite;
    }

    public void Play()
    {
        int index = 0;
        for (int i = 0; i < MinerGameMain.inst.slotMachine.symbols.Length;i++){
         if (MinerGameMain.inst.slotMachine.symbols[i] == image.sprite){index = i;}  
        }
        MinerGameMain.inst.SetAniSymbol(index, gameObject);
    }
}
