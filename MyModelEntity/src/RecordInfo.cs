/*
 * Holds one record with numeric type and state codes beside their display names, a decimal point
 * amount, content text and a CreatTime timestamp.
 */
using System;

namespace My.Model.Entity
{
    public class RecordInfo
    {
        public string RecordNo { get; set; }
        public long TypeID { get; set; }
        public string TypeName { get; set; }
        public long StateID { get; set; }
        public string StateName { get; set; }
        public decimal Points { get; set; }
        public string Content { get; set; }
        public DateTime CreatTime { get; set; }
    }
}
