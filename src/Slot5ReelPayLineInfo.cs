using System.Collections.Generic;


/// <summary>
/// A pay line across five reels, given as the row chosen on each reel, plus an image id and a
/// color. The rows can be read as a grid or as a list.
/// </summary>
public class Slot5ReelPayLineInfo
{
	public int reel1;

	public int reel2;

	public int reel3;

	public int reel4;

	public int reel5;

	public string imageId;

	public string color;

	public Slot5ReelPayLineInfo()
	{
	}

	public int getReel1()
	{
		return reel1;
	}

	public void setReel1(int reel1)
	{
		this.reel1 = reel1;
	}

	public int getReel2()
	{
		return reel2;
	}

	public void setReel2(int reel2)
	{
		this.reel2 = reel2;
	}

	public int getReel3()
	{
		return reel3;
	}

	public void setReel3(int reel3)
	{
		this.reel3 = reel3;
	}

	public int getReel4()
	{
		return reel4;
	}

	public void setReel4(int reel4)
	{
		this.reel4 = reel4;
	}

	public int getReel5()
	{
		return reel5;
	}

	public void setReel5(int reel5)
	{
		this.reel5 = reel5;
	}

	/// <summary>
	/// Builds a new grid of 3 rows by 5 columns on each read, with one true cell per column; for
	/// example, reel1 = 2 sets cell [2, 0]. A row outside 0 to 2 throws IndexOutOfRangeException.
	/// </summary>
	public bool[,] matrix
	{
		get
		{
			bool[,] obj = new bool[3, 5];
			obj[reel1, 0] = true;
			obj[reel2, 1] = true;
			obj[reel3, 2] = true;
			obj[reel4, 3] = true;
			obj[reel5, 4] = true;
			return obj;
		}
	}

	public List<int> Reel => new List<int> { reel1, reel2, reel3, reel4, reel5 };
}
