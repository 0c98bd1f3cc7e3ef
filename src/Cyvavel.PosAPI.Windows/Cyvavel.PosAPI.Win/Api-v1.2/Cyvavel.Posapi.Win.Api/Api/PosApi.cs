using System;
using System.Net;
using DalteRio.Models;
using DalteRio.Client;

namespace DalteRio.Api
{
    /// <summary>
    /// Each call checks its arguments and throws before anything reaches the api client, so invalid
    /// input never makes a request.
    /// </summary>
    public class PosApi
    {
        private ISynchronousApiClient mApiClient = null;

        /// <summary>
        /// Creates a new PosApi
        /// </summary>
        /// <param name="pBBID"></param>
        public PosApi(string pBBID)
        {
            if (string.IsNullOrEmpty(pBBID))
            {   //See documentation
                throw new ArgumentException("BBID cannot be empty");
            }

            // The client's configuration comes only from the BBID and a fixed name.
            ApiConfig apiConfig = new ApiConfig(pBBID, "DalteRio");

            mApiClient = new ApiClient(apiConfig);
        }

        /// <summary>
        /// Determine whether the Api url is set and valid and its host can be resolved
        /// </summary>
        /// <returns></returns>
        public bool IsOnline()
        {
            try
            {
                String apiUrl = mApiClient.GetApiUrl();

                if (apiUrl == null || apiUrl.Length <= 0)
                {   //no Api url configured
                    return false;
                }

                Uri url = new Uri(apiUrl);

                if (url == null || url.Host == null || url.Host.Length <= 0) 
                {   //Api.Url is invalid
                    return false;
                }

                // Throws when the host cannot be resolved. The catch below turns that into false,
                // as it does for a malformed or relative url in the Uri constructor.
                Dns.GetHostEntry(url.Host);

                return true;
            }
            catch
            {   // Ignore errors and report offline
                return false;
            }
        }

        /// <summary>
        /// Get room and guest details for rooms that are currently in house
        /// </summary>
        /// <param name="pStartDate"></param>
        /// <param name="pEndDate"></param>
        /// <returns></returns>
        public InHouseGuests GetInHouseRooms(DateTime? pStartDate = null, DateTime? pEndDate = null)
        {
            // All comparisons use dates only, so the time of day in the arguments or the clock
            // never affects the range checks.
            DateTime today = DateTime.Today.Date;
            int totalDaysHence = 14; //Changing this value here once is enough for both checks below

            DateTime startDate = today;
            DateTime endDate = today.AddDays(totalDaysHence);

            if (pStartDate != null)
            {
                startDate = pStartDate.Value.Date;
            }

            if (pEndDate != null)
            {
                endDate = pEndDate.Value.Date;
            }

            // A start of today passes. Only dates before today are rejected.
            if (startDate.Date < today.Date)
            {
                throw new Exception("The Start date must be greater than today");
            }

            // Rejects a start of exactly 14 days ahead because the check is >=. The end check
            // below uses >, so it accepts 14. With today the 1st, a start on the 15th fails but an
            // end on the 15th passes.
            if (startDate.Date - today.Date >= TimeSpan.FromDays(totalDaysHence))
            {
                throw new Exception("The Start date may not exceed more than " + totalDaysHence + " days hence");
            }

            // An end equal to the start passes, which gives a single-day range.
            if (endDate.Date < startDate.Date)
            {
                throw new Exception("End date must be greater than the Start date");
            }

            // The end may fall on exactly today + 14 days. Because the start must be under 14 days
            // ahead, a valid range always has at least one day.
            if (endDate.Date - today.Date > TimeSpan.FromDays(totalDaysHence))
            {
                throw new Exception("The End date may not exceed more than " + totalDaysHence + " days hence");
            }

            return mApiClient.GetInHouseRooms(startDate.Date, endDate.Date);
        }

        /// <summary>
        /// Create an Extra on the current room or reservation
        /// </summary>
        /// <param name="pAccountID"></param>
        /// <param name="pExtra"></param>
        /// <returns></returns>
        public Extra.Response CreateExtra(string pAccountID, Extra pExtra)
        {
            if (string.IsNullOrEmpty(pAccountID))
            {
                throw new Exception("AccountID is required");
            }

            if (pExtra == null)
            {
                throw new Exception("Extra may not be null");
            }

            // Zero or a negative value counts as unset. The check is separate from the pAccountID
            // string above.
            if (pExtra.AccountID <= 0)
            {
                throw new Exception("Extra.AccountID must be set");
            }

            if (string.IsNullOrEmpty(pExtra.StockCode))
            {
                throw new Exception("Extra.StockCode is required");
            }

            if (string.IsNullOrEmpty(pExtra.Reference))
            {
                throw new Exception("Extra.Reference is required");
            }

            if (pExtra.RoomID <= 0)
            {
                throw new Exception("Extra.RoomID must be bigger than 0");
            }


            return mApiClient.CreateExtra(pAccountID, pExtra);

        }

        /// <summary>
        /// Create a Payment on the current room or reservation
        /// </summary>
        /// <param name="pAccountID"></param>
        /// <param name="pPayment"></param>
        /// <returns></returns>
        public Payment.Response CreatePayment(string pAccountID, Payment pPayment)
        {
            if (string.IsNullOrEmpty(pAccountID))
            {
                throw new Exception("AccountID is required");
            }

            if (pPayment == null)
            {
                throw new Exception("Payment may not be null");
            }

            if (pPayment.AccountID <= 0)
            {
                throw new Exception("Payment.AccountID must be set");
            }
            
            if (string.IsNullOrEmpty(pPayment.Reference))
            {
                throw new Exception("Payment.Reference is required");
            }


            // Payments are checked the same way as extras, except there is no RoomID check.
            return mApiClient.CreatePayment(pAccountID, pPayment);
        }

        /// <summary>
        /// Reverse a Payment on the current room or reservation
        /// </summary>
        /// <param name="pAccountID"></param>
        /// <param name="pPayment"></param>
        /// <returns></returns>
        public Payment.Response ReversePayment(string pAccountID, Payment pPayment)
        {
            if (string.IsNullOrEmpty(pAccountID))
            {
                throw new Exception("AccountID is required");
            }

            if (pPayment == null)
            {
                throw new Exception("Payment may not be null");
            }

            if (pPayment.AccountID <= 0)
            {
                throw new Exception("Payment.AccountID must be set");
            }

            if (string.IsNullOrEmpty(pPayment.Reference))
            {
                throw new Exception("Payment.Reference is required");
            }


            return mApiClient.ReversePayment(pAccountID, pPayment);
        }
    }
}
