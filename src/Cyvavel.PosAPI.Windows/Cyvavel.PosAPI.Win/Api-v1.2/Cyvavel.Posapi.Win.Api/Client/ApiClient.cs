/*
 * Sends the POS API's REST calls through RestSharp and turns each JSON answer into a model. Each
 * public method builds a resource path and hands it to Execute. Execute puts the BBID in front of
 * the path, adds the body as JSON when one is given, runs the request synchronously and throws
 * when no model could be read. The base URL and user agent come from ApiConfig and are set once in
 * the constructor.
 */
using System;
using System.Globalization;
using RestSharp;
using DalteRio.Models;

namespace DalteRio.Client
{
    internal class ApiClient : ISynchronousApiClient
    {
        private ApiConfig mApiConfig = null;
        private RestClient mRestClient = null;

        public ApiClient(ApiConfig pApiConfig)
        {
            mApiConfig = pApiConfig;

            Uri apiUrl;
            Uri.TryCreate(pApiConfig.ApiUrl, UriKind.Absolute, out apiUrl);
            mRestClient = new RestClient { BaseUrl = apiUrl, UserAgent = pApiConfig.UserAgent };
        }

        public string GetApiUrl()
        {
            return mApiConfig.ApiUrl;
        }

        public InHouseGuests GetInHouseRooms(DateTime pStartDate, DateTime pEndDate)
        {
            // Invariant culture with yyyy-MM-dd keeps the query free of the machine's calendar and
            // separators, and drops the time of day.
            return Execute<InHouseGuests>(string.Format(CultureInfo.InvariantCulture, "inhouse?startDate={0:yyyy-MM-dd}&endDate={1:yyyy-MM-dd}", pStartDate, pEndDate), Method.GET, null);
        }

        public Extra.Response CreateExtra(string pAccountID, Extra pExtra)
        {
            return Execute<Extra.Response>("accounts/" + pAccountID + "/extras", Method.POST, pExtra);
        }

        public Payment.Response CreatePayment(string pAccountID, Payment pPayment)
        {
            return Execute<Payment.Response>("accounts/" + pAccountID + "/payments", Method.POST, pPayment);
        }

        public Payment.Response ReversePayment(string pAccountID, Payment pPayment)
        {
            return Execute<Payment.Response>("accounts/" + pAccountID + "/payments/reverse", Method.POST, pPayment);
        }

        private T Execute<T>(string pResource, Method pMethod, object pBody) where T : new()
        {
            // The path is relative to the base URL and starts with the BBID: BBID 1234 with
            // CreatePayment("1002", …) gives 1234/accounts/1002/payments.
            RestRequest request = new RestRequest(mApiConfig.BBID + "/" + pResource, pMethod);

            if (pBody != null)
            {
                request.AddJsonBody(pBody);
            }

            IRestResponse<T> response = mRestClient.Execute<T>(request);

            // A refusal whose body still holds a readable Response, such as a 404 for an unknown
            // account, gives Data and returns Success false instead of throwing.
            if (response.Data == null)
            {   //server unreachable, unknown BBID or no model in the body
                // RestSharp's ErrorMessage is used when the transport failed. Otherwise the
                // message gives the status as a number and a name, e.g. "The POS API answered 404
                // NotFound".
                throw new Exception(response.ErrorMessage ?? "The POS API answered " + (int)response.StatusCode + " " + response.StatusCode);
            }

            return response.Data;
        }
    }
}
