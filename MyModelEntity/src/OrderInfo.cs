/*
 * Holds one order's number, name, state and type codes with their display names, amount, address,
 * two timestamps and remark.
 */
using System;

namespace My.Model.Entity
{
    public class OrderInfo
    {
        public string OrderNo { get; set; }
        public string Name { get; set; }
        public long StateID { get; set; }
        public string StateName { get; set; }
        public long TypeID { get; set; }
        public string TypeName { get; set; }
        public decimal Money { get; set; }
        public string Address { get; set; }
        public DateTime CreateTime { get; set; }
        public DateTime AuditTime { get; set; }
        /// <summary>
        /// Uses the current culture's short date pattern and drops the time of day; an unset
        /// CreateTime gives the date of DateTime.MinValue.
        /// </summary>
        public string CreateTimeStr
        {
            get
            {
                return this.CreateTime.ToShortDateString();

            }
        }
        public string Remark { get; set; }
    }
}
