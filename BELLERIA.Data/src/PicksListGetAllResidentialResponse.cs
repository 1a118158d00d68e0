/*
 * Response holding the list of PicksListBanner entries.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class PicksListGetAllResidentialResponse : FdResponse
    { 
        public List<PicksListBanner> PicksList;
    }
}
