using System;

/// <summary>
/// Runs steps one after another: each step gets a callback that starts the next one (with its result, for the
/// object form; the first step gets null). A step that never calls back ends the series.
/// </summary>
public static class Series
{
    public static void InvokeSeries(params Action<Action>[] steps)
    {
        Invoke(steps, 0);
    }

    public static void InvokeSeries(params Action<object, Action<object>>[] steps)
    {
        Invoke(steps, 0, null);
    }

    static void Invoke(Action<Action>[] steps, int i)
    {
        if (i < steps.Length)
        {
            steps[i](() => Invoke(steps, i + 1));
        }
    }

    static void Invoke(Action<object, Action<object>>[] steps, int i, object obj)
    {
        if (i < steps.Length)
        {
            steps[i](obj, o => Invoke(steps, i + 1, o));
        }
    }
}
