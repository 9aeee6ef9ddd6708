/*
 * Checks four things. TimerManager fires each event the asked number of times. A coroutine waiting
 * for seconds does not stall the others under EngineLoop steps. A request's StringValue names the
 * reply it waits for. Passwords of the wrong form are refused.
 */
using System.Collections;
using UnityEngine;
using Utility.CommonTool;
using Xunit;

// The engine stand-in and the game's singletons are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CoreRulesTests
{
    [Fact]
    public void TimerFiresTheNumberOfTimesAskedAndRepeatsUntilRemovedForZero()
    {
        int once = 0, thrice = 0, forever = 0;
        // Declared before the lambda, so the closure reads the id assigned by addEvent when it
        // fires.
        int id = 0;
        TimerManager.instance.addEvent(0.1f, o => once++);
        TimerManager.instance.addEvent(0.1f, o => thrice++, 3);
        // A repeat count of 0 never ends on its own; the callback removes itself on the fifth
        // firing.
        id = TimerManager.instance.addEvent(0.1f, o => { if (++forever == 5) TimerManager.instance.removeEvent(id); }, 0);
        // With 100 updates of 0.06 the clock covers 6 seconds, far more than 0.1 × 5, so each
        // count is bounded by its limit, not by time.
        for (int i = 0; i < 100; i++)
        {
            TimerManager.instance.update(0.06f);
        }
        Assert.Equal(1, once);
        Assert.Equal(3, thrice);
        Assert.Equal(5, forever);
        Assert.False(TimerManager.instance.checkEventExist(id));
    }

    static IEnumerator Sleep(float seconds, bool[] woke)
    {
        yield return new WaitForSeconds(seconds);
        woke[0] = true;
    }

    static IEnumerator CountFrames(int[] frames)
    {
        while (true)
        {
            frames[0]++;
            yield return null;
        }
    }

    [Fact]
    public void CoroutineTaskWaitingForSecondsHoldsOnlyItself()
    {
        new GameObject("CoroutineHost").AddComponent<CoroutineManager>();
        CoroutineManager.Initialization();
        bool[] woke = { false };
        int[] frames = { 0 };
        CoroutineManager.StartCoroutine(() => Sleep(1f, woke));
        CoroutineManager.StartCoroutine(() => CountFrames(frames));
        for (int i = 0; i < 10; i++)
        {
            EngineLoop.Step(0.05f);
        }
        // Ten steps of 0.05 cover 0.5 seconds: the counter ran every frame while the one-second
        // sleep still waited.
        Assert.Equal(10, frames[0]);
        Assert.False(woke[0]);
        for (int i = 0; i < 20; i++)
        {
            EngineLoop.Step(0.05f);
        }
        Assert.True(woke[0]);
        // After 1.5 seconds the sleeper woke, and the counter had counted all 30 frames.
        Assert.Equal(30, frames[0]);
        CoroutineManager.Finalization();
    }
}

public class MessagePairingTests
{
    // MessageHandler waits for the reply whose id a request's StringValue names.
    static MessageTypeID ReplyOf(MessageTypeID request) => (MessageTypeID)int.Parse(CommonFunc.GetStringValue(request));

    [Fact]
    public void RequestWaitsForTheReplyItsStringValueNames()
    {
        Assert.Equal(MessageTypeID.S_ACCOUNT_LOGIN_RANDOM_TOKEN, ReplyOf(MessageTypeID.C_ACCOUNT_LOGIN_REQUEST));
        Assert.Equal(MessageTypeID.GAME_SLOT_FRUIT_DO_SEAT, ReplyOf(MessageTypeID.C_SLOT_FRUIT_DO_SEAT));
        // This pair names each other, so the pairing runs in both directions.
        Assert.Equal(MessageTypeID.C_SLOT_FRUIT_DO_SEAT, ReplyOf(MessageTypeID.GAME_SLOT_FRUIT_DO_SEAT));
        Assert.Equal("LoginStage", StageType.STAGE_LOGIN.GetStringValue());
        // An enum value without a StringValue gives null.
        Assert.Null(CommonFunc.GetStringValue(System.DayOfWeek.Monday));
    }

    [Fact]
    public void PasswordOfWrongFormatIsRefusedBeforeAnythingIsSent()
    {
        // Letters with digits pass; letters only, digits only, the three-character "ab1" and the
        // empty string are refused.
        Assert.True(PlayerPlatform.Instance.IsPassword("pass1234"));
        Assert.False(PlayerPlatform.Instance.IsPassword("abcdefgh"));
        Assert.False(PlayerPlatform.Instance.IsPassword("12345678"));
        Assert.False(PlayerPlatform.Instance.IsPassword("ab1"));
        Assert.False(PlayerPlatform.Instance.IsPassword(""));
    }
}
