/// <summary>
/// Values are implicit and run in declaration order, so inserting or reordering a member renumbers
/// every member after it.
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

    /// <summary>
    /// These group entries come after all single faces, so their numbers start past BACK and the
    /// lie-down faces.
    /// </summary>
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
