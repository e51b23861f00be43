/*
 * Turns stored codes into display text. Status and Enum build resource keys from a type and value,
 * and DataSource scans a provider's BankAccount list.
 */
using CM.Data;
using CM.Models;
using System;
using System.Windows;

namespace CM.Utils
{
    public class ResourceUtils
    {
        public static string Status(string type,object value)
        {
            if (value != null && value != DBNull.Value)
            {
                // Type "Order" and value 2 give the key Lang.Status.Order.2, and FindResource
                // throws if that key is absent. Null or DBNull returns null, since neither casts
                // to string.
                return Application.Current.FindResource("Lang.Status." + type + "." + value)as string;
            }else return value as string;
        }

        public static string Enum(string type, object value)
        {
            if (value != null && value != DBNull.Value)
            {
                var str = Application.Current.FindResource("Lang.Enum." + type + "." + value) as string;
                return str;
            }
            else return value as string;
        }

        public static string DataSource(DynamicDataProvider type, object value)
        {
            var str = string.Empty;
            if (value != null && value != DBNull.Value)
            {
                if (type.BankAccount != null)
                {
                    foreach (var stringEntry in type.BankAccount)
                    {
                        // Non-string values compare as null. When several entries match, the last
                        // one's Name wins, and no match returns an empty string.
                        if (stringEntry.Value == value as string)
                        {
                            str = stringEntry.Name;
                        }
                    }
                }
            }

            return str;
        }
    }
}
