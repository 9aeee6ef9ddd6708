/// <summary>
/// Lists bundle sources, each tagged with a lowercase string that sometimes differs from the member
/// name, as MAIN is tagged lobby. Values are implicit, so MAIN is 0 and the default, NONE comes
/// last at 28, and inserting a member renumbers every member after it.
/// </summary>
public enum AssetBundleSource
{
    [StringValueAttribute("lobby")]
    MAIN,
    [StringValueAttribute("mgdh")]
    MGDH,
    [StringValueAttribute("sgjs")]
    SGJS,
    [StringValueAttribute("halloween")]
    HALLOWEEN,
    [StringValueAttribute("fruit")]
    FRUIT,
    [StringValueAttribute("bacr")]
    BACR,
    [StringValueAttribute("kowc")]
    KOWC,
    [StringValueAttribute("lnsn")]
    LNSN,
    [StringValueAttribute("zcjb")]
    ZCJB,
    [StringValueAttribute("yzwz")]
    YZWZ,

    /// <summary>
    /// Blank lines only group members; numbering runs on unbroken, so MAGIC is 10.
    /// </summary>
    [StringValueAttribute("magic")]
    MAGIC,
    [StringValueAttribute("ball")]
    BALL,
    [StringValueAttribute("quanotra")]
    QUANOTRA,
    [StringValueAttribute("farm")]
    FARM,
    [StringValueAttribute("boxing")]
    BOXING,
    [StringValueAttribute("warship")]
    WARSHIP,
    [StringValueAttribute("hunter")]
    HUNTER,
    [StringValueAttribute("holmes")]
    HOLMES,
    [StringValueAttribute("doggy")]
    DOGGY,
    [StringValueAttribute("elf")]
    ELF,
    [StringValueAttribute("monster")]
    MONSTER,
    [StringValueAttribute("wukong")]
    WUKONG,
    [StringValueAttribute("pachislot")]
    PACHISLOT,
    [StringValueAttribute("xmas")]
    XMAS,
    [StringValueAttribute("miner")]
    MINER,

    /// <summary>
    /// LOBBY01 is 25, SHARE00 26 and SHARE01 27.
    /// </summary>
    [StringValueAttribute("lobby01")]
    LOBBY01,
    [StringValueAttribute("share00")]
    SHARE00,
    [StringValueAttribute("share01")]
    SHARE01,
    
    [StringValueAttribute("none")]
    NONE
}
