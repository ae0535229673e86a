/*
 * Returns new lists of DatapointFL05 items sorted ascending, either by VDI_Key or by
 * S_KEY_COMPONENT, and leaves the caller's list unchanged.
 */
using BELDANOR.Classes;
using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {

        public List<DatapointFL05> SortFL05(List<DatapointFL05> List)
        {
                // OrderBy is a stable sort, so items with equal keys keep their input order.
                List = 
            List.OrderBy(x => x.VDI_Key).ToList().ToList();

            return List;
        }
        public List<DatapointFL05> SortFL05byComponent(List<DatapointFL05> List)
        {
            List =
            
                List.OrderBy(x => x.S_KEY_COMPONENT).ToList().ToList();

            return List;
        }
    }
}
