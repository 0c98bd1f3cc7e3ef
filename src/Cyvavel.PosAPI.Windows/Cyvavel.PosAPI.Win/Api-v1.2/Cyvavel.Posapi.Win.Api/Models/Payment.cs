namespace DalteRio.Models
{
    /// <summary>
    /// A Payment on the account of a room or reservation
    /// </summary>
    public class Payment
    {
        public int AccountID { get; set; }
        public string Reference { get; set; }
        public decimal Amount { get; set; }

        /// <summary>
        /// The server's answer to a Payment or its reversal
        /// </summary>
        public class Response
        {
            public bool Success { get; set; }
            public string Message { get; set; }
        }
    }
}
