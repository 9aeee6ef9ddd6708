/*
 * Tile face and display-mode enums, plus a component that draws one tile from them. Setting
 * TileID, IsShow, IsLieDown or IsBaoTile stores the value and calls Refresh, which turns the flags
 * into a TileType for SetType. CurState reapplies the stored position and tint, so later state
 * changes keep the base values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Underlying values index sprites. WAN_01 is 0, EAST 27, FRONT 39 and LIEDOWNBACK 42, so faces and
/// tile backgrounds share one array.
/// </summary>
public enum TileIndex
{
    WAN_01,
    WAN_02,
    WAN_03,
    WAN_04,
    WAN_05,
    WAN_06,
    WAN_07,
    WAN_08,
    WAN_09,

    DOT_01,
    DOT_02,
    DOT_03,
    DOT_04,
    DOT_05,
    DOT_06,
    DOT_07,
    DOT_08,
    DOT_09,

    BAMBOO_01,
    BAMBOO_02,
    BAMBOO_03,
    BAMBOO_04,
    BAMBOO_05,
    BAMBOO_06,
    BAMBOO_07,
    BAMBOO_08,
    BAMBOO_09,

    EAST,
    SOUTH,
    WEST,
    NORTH,

    RED,
    GREEN,
    WHITE,

    FLOWER_PLUM,
    FLOWER_ORCHID,
    FLOWER_BAMBOO,
    FLOWER_CHRYSANTHEMUM,
    BONUM_MGDH,
    FRONT,
    BACK,
    LIEDOWNFRONT,
    LIEDOWNBACK,

    WAN,
    DOT,
    BAMBOO,
    DRAGON,
}

public enum TileType
{
    FRONT,
    BACK,
    LIEUP,
    LIEDOWN,
}

/// <summary>
/// One mahjong tile on the table: its face, standing or lying, face up or down, tint, glow, bao mark
/// and click state. sprites is indexed by TileIndex.
/// </summary>
public class TileData : MonoBehaviour
{
    public enum TileState
    {
        NORMAL,
        CLICKABLE,
        FORCEHOVER,
        NOACTIVE,
    }

    public Image bgImage;
    public Image faceImage;
    public GameObject buttonObj;
    public GameObject glowObj;
    public GameObject baoObj;
    public Sprite[] sprites;

    public int index;
    public int tileWidth;
    public float tileHeight_Small;
    public int tileHeight_Big;

    /// <summary>
    /// Lift added to y only while the state is FORCEHOVER.
    /// </summary>
    const float HOVER_HEIGHT = 20f;

    private int m_TileID;
    private bool m_IsShow, m_IsLieDown, m_IsBaoTile;
    private TileState m_State = TileState.NORMAL;
    /// <summary>
    /// Base tint. NOACTIVE halves it when drawn, without changing this field.
    /// </summary>
    private Color m_Color = Color.white;
    /// <summary>
    /// Base position without the hover lift, kept so a change of CurState can recompute where the
    /// tile is shown.
    /// </summary>
    private Vector2 m_Pos;

    public int TileID
    {
        get { return m_TileID; }
        set { m_TileID = value; Refresh(); }
    }

    public bool IsShow
    {
        get { return m_IsShow; }
        set { m_IsShow = value; Refresh(); }
    }

    public bool IsLieDown
    {
        get { return m_IsLieDown; }
        set { m_IsLieDown = value; Refresh(); }
    }

    public bool IsBaoTile
    {
        get { return m_IsBaoTile; }
        set { m_IsBaoTile = value; Refresh(); }
    }

    // Only CLICKABLE and FORCEHOVER tiles take clicks; FORCEHOVER lifts the tile, NOACTIVE greys it.
    public TileState CurState
    {
        get { return m_State; }
        set
        {
            m_State = value;
            buttonObj.SetActive(value == TileState.CLICKABLE || value == TileState.FORCEHOVER);
            // Reapplies the base position, which adds or removes the hover lift for the new state.
            SetLocalPos(m_Pos.x, m_Pos.y);
            ApplyColor();
        }
    }

    public void Show(bool isShow)
    {
        IsShow = isShow;
    }

    public void SetType(TileType type)
    {
        // Example: LIEUP makes both lie and up true, so the background is LIEDOWNFRONT and the
        // face shows. BACK makes both false, so the face is hidden.
        bool lie = type == TileType.LIEUP || type == TileType.LIEDOWN;
        bool up = type == TileType.FRONT || type == TileType.LIEUP;
        bgImage.sprite = GetSprite(lie ? (up ? TileIndex.LIEDOWNFRONT : TileIndex.LIEDOWNBACK) : (up ? TileIndex.FRONT : TileIndex.BACK));
        faceImage.gameObject.SetActive(up);
        // Set even while hidden. An id outside sprites gives a null sprite.
        faceImage.sprite = GetSprite((TileIndex)m_TileID);
        baoObj.SetActive(up && m_IsBaoTile);
    }

    public void CheckBaoPai(List<int> baoPai)
    {
        // Goes through the property so that Refresh redraws the bao mark at once. baoPai must not
        // be null.
        IsBaoTile = baoPai.Contains(m_TileID);
    }

    public void SetLocalPos(float x, float y)
    {
        m_Pos = new Vector2(x, y);
        // Example: y = 100 in FORCEHOVER puts the tile at 120, while m_Pos keeps 100.
        transform.localPosition = new Vector3(x, m_State == TileState.FORCEHOVER ? y + HOVER_HEIGHT : y);
    }

    public void SetColor(float r, float g, float b)
    {
        m_Color = new Color(r, g, b);
        ApplyColor();
    }

    public Color GetColor()
    {
        return m_Color;
    }

    public void ShowGlow(bool enable)
    {
        glowObj.SetActive(enable);
    }

    private void Refresh()
    {
        // Lying and shown gives LIEUP, lying and hidden LIEDOWN, standing and shown FRONT, and
        // standing and hidden BACK.
        SetType(m_IsLieDown ? (m_IsShow ? TileType.LIEUP : TileType.LIEDOWN) : (m_IsShow ? TileType.FRONT : TileType.BACK));
    }

    private void ApplyColor()
    {
        // The multiply also halves alpha, so alpha is set back to 1: white becomes (0.5, 0.5, 0.5,
        // 1).
        Color c = m_State == TileState.NOACTIVE ? m_Color * 0.5f : m_Color;
        c.a = 1;
        bgImage.color = c;
        faceImage.color = c;
    }

    private Sprite GetSprite(TileIndex i)
    {
        // An out-of-range index returns null instead of throwing.
        return (int)i >= 0 && (int)i < sprites.Length ? sprites[(int)i] : null;
    }
}
