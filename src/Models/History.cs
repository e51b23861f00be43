
/*
 * Plain data holder for one account balance change: the amount, the balance before and after it,
 * who recorded it and when, and reference text. Its numeric fields are nullable, so missing values
 * stay null.
 */
namespace CM.Models
{
    public class History
    {
        public string id { get; set; }

        public string accountId { get; set; }
        public decimal? amount { get; set; }
        public decimal? beforeAmount { get; set; }
        public decimal? afterAmount { get; set; }
        public string SystemCode { get; set; }
        public string transactionType { get; set; }
        public string createUser { get; set; }
        public string createDate { get; set; }
        public string memo { get; set; }
        public string referenceNo { get; set; }

        public decimal? SystemAccount { get; set; }

    }
}
