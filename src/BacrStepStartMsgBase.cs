/*
 * Base for step-start messages, holding the time the step begins.
 */
using Loxodon.Log;

public class BacrStepStartMsgBase
{
    public long stepBeginTime;
}
