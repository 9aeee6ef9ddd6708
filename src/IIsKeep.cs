/// <summary>
/// Get and set contract for a boolean keep flag.
/// </summary>
public interface IIsKeep
{
	bool Iskeep();

	void setIskeep(bool iskeep);
}
