/*
 * Declares the Task-returning form of the client operations, with the same parameters and result
 * models as the synchronous interface; only the API URL lookup stays synchronous.
 */
using System;
using System.Threading.Tasks;
using DalteRio.Models;

namespace DalteRio.Client
{
    internal interface IAsyncApiClient
    {
        string GetApiUrl();

        Task<InHouseGuests> GetInHouseRoomsAsync(DateTime pStartDate, DateTime pEndDate );
        Task<Extra.Response> CreateExtraAsync(string pAccountID, Extra pExtra);
        Task<Payment.Response> CreatePaymentAsync(string pAccountID, Payment pPayment);
        Task<Payment.Response> ReversePaymentAsync(string pAccountID, Payment pPayment);
    }
}
