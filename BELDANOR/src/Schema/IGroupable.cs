/*
 * Grouping contract: ID can only be read, while Group_ID and IsGroup can be set.
 */
using System;

namespace BELDANOR.Schema
{
    public interface IGroupable
    {
        Guid ID { get; }
        public Guid Group_ID { get; set; }
        public bool IsGroup { get; set; }
    }
}
