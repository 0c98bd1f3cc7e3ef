/*
 * Holds the body of a payment taken on, or reversed from, a guest account and the Response read
 * back with its flag and message.
 */
namespace DalteRio.Models
{
    public class Payment
    {
        public int AccountID { get; set; }
        public string Reference { get; set; }
        public decimal Amount { get; set; }

        public class Response
        {
            public bool Success { get; set; }
            public string Message { get; set; }
        }
    }
}
