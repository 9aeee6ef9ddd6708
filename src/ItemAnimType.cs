/// <summary>
/// Item animation kinds with explicit values 0 to 5.
/// </summary>
public enum ItemAnimType
{
	LUCKY = 0,
	BOOM = 1,
	SPEAKERLOUD = 2,
	SPEAKERSILENCE = 3,
	SCRATCH = 4,
	SCRATCH_MONTH = 5,
}
