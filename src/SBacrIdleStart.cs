/*
 * Idle-step start message that adds nothing to the base step time.
 */
using Loxodon.Log;


public class SBacrIdleStart : BacrStepStartMsgBase
{

}
