using Xunit;

// The engine stand-in and the game's singletons are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoreRulesTests
{
    [Fact]
    public void TimerFiresTheNumberOfTimesAskedAndRepeatsUntilRemovedForZero()
    {
        int once = 0, thrice = 0, forever = 0;
        int id = 0;
        TimerManager.instance.addEvent(0.1f, o => once++);
        TimerManager.instance.addEvent(0.1f, o => thrice++, 3);
        id = TimerManager.instance.addEvent(0.1f, o => { if (++forever == 5) TimerManager.instance.removeEvent(id); }, 0);
        for (int i = 0; i < 100; i++)
        {
            TimerManager.instance.update(0.06f);
        }
        Assert.Equal(1, once);
        Assert.Equal(3, thrice);
        Assert.Equal(5, forever);
        Assert.False(TimerManager.instance.checkEventExist(id));
    }
}
