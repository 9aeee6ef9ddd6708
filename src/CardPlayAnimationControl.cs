using UnityEngine;

public class CardPlayAnimationControl : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Hands the end of the card-play animation over to ItemAnimUI.
    /// </summary>
    private void CardPlayAnimationFinish()
    {
        UIManager.instance.GetUI<ItemAnimUI>(true).CardPlayAnimationEvent();
    }
}
