/*
 * Moves one game board object between anchor transforms for the normal game, the free game and a
 * holding spot. It also toggles the board's visibility, shifts the two outer wheels and fires the
 * background animator's mode triggers. Each reparent keeps the board's world position and then
 * resets its local scale to one, so the new parent's scale sets its size.
 */
using UnityEngine;

public class XmasAnim_Background : MonoBehaviour
{

    #region Parm
    [SerializeField]GameObject gameBoard;
    [SerializeField]Transform normalGameBoardTransform;
    [SerializeField]Transform freeGameBoardTransform;
    [SerializeField]Transform tempTransform;
    [SerializeField]Transform wheel_1_Transform;
    [SerializeField]Transform wheel_5_Transform;
    [SerializeField]Animator backgeoundAnimator;
    #endregion

    #region Unity method
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    #endregion

    #region Method
    public void NormalGameToFreeGame()
    {
        // Passing true keeps the world position and recomputes local scale to match, which is why
        // local scale is forced back to one right after.
        gameBoard.transform.SetParent(freeGameBoardTransform,true);
        gameBoard.transform.localScale = Vector3.one;
    }
    public void FreeGameToNormalGame()
    {
        gameBoard.transform.SetParent(normalGameBoardTransform,true);
        gameBoard.transform.localScale = Vector3.one;
    }

    public void NowToTempTransform()
    {
        gameBoard.transform.SetParent(tempTransform,true);
        gameBoard.transform.localScale = Vector3.one;
    }

    public void SwitchGameBoardActive(bool p_switch)
    {
        gameBoard.SetActive(p_switch);
    }

    public void OpenGameBoardActive()
    {
        gameBoard.SetActive(true);
    }
    /// <summary>
    /// Both outer wheels keep x at -362 and 362 and rise 60 units in y; ChangeWheelToNormalGameMode
    /// puts y back to 0.
    /// </summary>
    public void ChangeWheelToFreeGameMode()
    {
        wheel_1_Transform.localPosition = new Vector3(-362,60,0);
        wheel_5_Transform.localPosition = new Vector3(362,60,0);
    }
    public void ChangeWheelToNormalGameMode()
    {
        wheel_1_Transform.localPosition = new Vector3(-362,0,0);
        wheel_5_Transform.localPosition = new Vector3(362,0,0);        
    }
    public void PlayAnimationForInToFreeGame()
    {
        backgeoundAnimator.SetTrigger("FreeGame");
    }

    public void PlayAnimationForInToNormalGame()
    {
        backgeoundAnimator.SetTrigger("MainGame");
    }
    #endregion
}
