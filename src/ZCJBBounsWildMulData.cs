/// <summary>
/// Pairs one screen index with its mul multiplier value.
/// </summary>
public class ZCJBBounsWildMulData {
	public int screenidx;
	public int mul;
}
