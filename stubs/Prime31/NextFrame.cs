// Runs a plug-in's answer on the next engine frame, as the native plug-ins answer through a later message.
using System;
using UnityEngine;

static class NextFrame
{
    public static void Run(Action action)
    {
        Action tick = null;
        tick = () =>
        {
            EngineLoop.Tick -= tick;
            action();
        };
        EngineLoop.Tick += tick;
    }
}
