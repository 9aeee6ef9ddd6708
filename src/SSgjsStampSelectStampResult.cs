/*
 * Holds the list of multiple rates from a stamp selection; the list starts null and is stored and
 * returned by reference.
 */
using System.Collections.Generic;

public class SSgjsStampSelectStampResult{
    private List<int> multipleRateList;
    public SSgjsStampSelectStampResult(){
           
    }
    public List<int> getMultipleRateList()
    {
        return multipleRateList;
    }

    public void setMultipleRateList(List<int> multipleRateList)
    {
        this.multipleRateList = multipleRateList;
    }
}
