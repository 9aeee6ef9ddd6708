/*
 * Wraps a list of commission sum entries behind a get/set pair. It carries no error code, and the
 * list stays null until setComSumList runs.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetCommissionDetailResponse
    {
        private List<ComSumInfo> comSumList;

        public SGetCommissionDetailResponse()
        {

        }

        public List<ComSumInfo> getComSumList()
        {
            return comSumList;
        }

        public void setComSumList(List<ComSumInfo> comSumList)
        {
            this.comSumList = comSumList;
        }
    }
}
