/// <summary>
/// Elf reel sound ids in the audio table.
/// </summary>
public static class EFFECTSOUNDS
{
    public const int sys_bg_ele_spin_long_loop = 200201;
    public const int sys_bg_ele_scatter_spin = 200202;
    public const int sys_bg_ele_scatter_spin3 = 200203;
    public const int sys_bg_ele_scatter_roll_loop = 200204;
    public const int sys_bg_ele_stop = 200205;
}
