using System.Collections.Generic;

public class WUKONGScatter
{
    public int score;
    public List<int> screenIDXs;
}
