/*
 * SQLite-mapped group pricing row, keyed by GroupId.
 */
using Talvador.Core;
using SQLite;

namespace BELLERIA.Data
{
    [DatabaseMapped]
    public class GroupInfo
    {
        [PrimaryKey]
        public string GroupId { get; set; }
        public string Description { get; set; }

        public decimal Price { get; set; }

        public int MinQty { get; set; }
    }
}
