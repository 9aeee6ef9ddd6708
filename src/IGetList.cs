/*
 * Contract returning a non-generic IList, so callers must cast its elements themselves.
 */
using System.Collections;

public interface IGetList 
{

	IList GetList();
}
