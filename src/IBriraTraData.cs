/*
 * Contract that hands back a list of SSimpleBriraTraData entries.
 */
using System.Collections.Generic;

public interface IBriraTraData
{
    List<SSimpleBriraTraData> getBriratraDatas();
}
