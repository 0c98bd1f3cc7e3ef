using System;
using DalteRio.Api;
using DalteRio.Models;
using Xunit;

namespace DalteRio.Tests
{
    public class PosApiTests
    {
        private PosApi mApi = new PosApi("1234");

        private static void Refused(string pMessage, Action pCall)
        {
            Assert.StartsWith(pMessage, Assert.Throws<Exception>(pCall).Message);
        }

        [Fact]
        public void EmptyBbidIsRefused()
        {
            Assert.Throws<ArgumentException>(() => new PosApi(""));
        }

        [Theory]
        [InlineData(-1, 0, "The Start date must be")]
        [InlineData(14, 14, "The Start date may not")]
        [InlineData(2, 1, "End date must be")]
        [InlineData(0, 15, "The End date may not")]
        public void InHouseWindowOutsideTheRulesIsRefused(int pStartDays, int pEndDays, string pMessage)
        {
            Refused(pMessage, () => mApi.GetInHouseRooms(DateTime.Today.AddDays(pStartDays), DateTime.Today.AddDays(pEndDays)));
        }

        [Fact]
        public void ExtraWithoutItsRequiredFieldsIsRefused()
        {
            Extra extra = new Extra();
            Refused("AccountID is", () => mApi.CreateExtra("", extra));
            Refused("Extra may not", () => mApi.CreateExtra("7", null));
            Refused("Extra.AccountID", () => mApi.CreateExtra("7", extra));
            extra.AccountID = 7;
            Refused("Extra.StockCode", () => mApi.CreateExtra("7", extra));
            extra.StockCode = "BAR";
            Refused("Extra.Reference", () => mApi.CreateExtra("7", extra));
            extra.Reference = "R1";
            Refused("Extra.RoomID", () => mApi.CreateExtra("7", extra));
        }

        [Fact]
        public void PaymentWithoutItsRequiredFieldsIsRefused()
        {
            foreach (Func<string, Payment, Payment.Response> call in new Func<string, Payment, Payment.Response>[] { mApi.CreatePayment, mApi.ReversePayment })
            {
                Payment payment = new Payment();
                Refused("AccountID is", () => call("", payment));
                Refused("Payment may not", () => call("7", null));
                Refused("Payment.AccountID", () => call("7", payment));
                payment.AccountID = 7;
                Refused("Payment.Reference", () => call("7", payment));
            }
        }
    }
}
