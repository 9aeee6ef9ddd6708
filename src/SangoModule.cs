/*
 * Holds Inspector-assigned slot assets (big-win sprites, symbol and character animator
 * controllers, a line shader) and exposes the arrays through read-only properties.
 */
using UnityEngine;

public class SangoModule : MonoBehaviour
{
    #region Fields
    #region [SerializeField]
    [SerializeField]
    private Sprite[] _spriteBigWin;
    [SerializeField]
    private RuntimeAnimatorController[] _animatorSym;
    [SerializeField]
    private RuntimeAnimatorController[] _animatorChar;
    #endregion

    public Shader LineShader;
    #endregion

    #region Properties
    public Sprite[] SpriteBigWin
    {
        get { return _spriteBigWin; }
    }

    public RuntimeAnimatorController[] AnimatorSym
    {
        get { return _animatorSym; }
    }

    /// <summary>
    /// Returns the character controllers assigned in _animatorChar.
    /// </summary>
    public RuntimeAnimatorController[] AnimatorChart
    {
        get { return _animatorChar; }
    }
    #endregion
}
