/*
 * A CMS pick list, holding its raw product reference strings.
 */
using System.Collections.Generic;

namespace BELLERIA.Data
{
    public class PickList
    {
        public string ComponentType { get; set; }
        public bool DefaultFlag { get; set; }
        public bool DisplayName { get; set; }
        public List<string> Products { get; set; }
    }
}
