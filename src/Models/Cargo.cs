/*
 * Plain data holder for one cargo line, with public fields and nullable value types. It has no
 * properties and raises no change notification, so bindings to it won't refresh when code changes
 * a field.
 */
using System;

namespace CM.Models
{
    public class Cargo
    {
        public int? id;

        public int? orderId;

        public string name;

        public string alias;

        public string hsCode;

        public string sku;

        public decimal? declareValue;

        public decimal? weight;

        public int? quantity;

        public string url;

        public string createUser;

        public DateTime? createDate;

        public string modifyUser;

        public DateTime? modifyDate;

        public int? status;

        public string memo;
        public string unit;
        public string attribute;
    }
}
