/*
 * Holds the body of a charge posted to a guest account and the Response read back, which is a
 * success flag and the server's message.
 */
namespace DalteRio.Models
{
    public class Extra
    {
        /// <summary>
        /// The tests expect PosApi to refuse an extra without AccountID, StockCode, Reference or
        /// RoomID.
        /// </summary>
        public int AccountID { get; set; }
        public int RoomID { get; set; }
        public string StockCode { get; set; }
        public string Reference { get; set; }
        public int Quantity { get; set; }
        public decimal Amount { get; set; }

        public class Response
        {
            public bool Success { get; set; }
            public string Message { get; set; }
        }
    }
}
