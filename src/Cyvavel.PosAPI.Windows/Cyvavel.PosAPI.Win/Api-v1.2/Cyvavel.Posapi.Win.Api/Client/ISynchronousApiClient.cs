/*
 * Declares the blocking client operations that PosApi calls through its mApiClient field once its
 * own argument checks pass; GetApiUrl feeds PosApi.IsOnline.
 */
using System;
using DalteRio.Models;

namespace DalteRio.Client
{
    internal interface ISynchronousApiClient
    {
        string GetApiUrl();

        InHouseGuests GetInHouseRooms(DateTime pStartDate, DateTime pEndDate);
        Extra.Response CreateExtra(string pAccountID, Extra pExtra);
        Payment.Response CreatePayment(string pAccountID, Payment pPayment);
        Payment.Response ReversePayment(string pAccountID, Payment pPayment);
    }
}
