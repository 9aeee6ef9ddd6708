/*
 * Contract that hands back a list of SGainRateData entries.
 */
using System.Collections.Generic;

public interface IGainRateDatas
{
    List<SGainRateData> getGainRateDatas();
}
