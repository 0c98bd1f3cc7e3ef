using System.Net.Sockets;
using System.Reflection;
using DalteRio.Api;
using DalteRio.Models;
using Xunit;

namespace DalteRio.Tests
{
    public class PosApiTests
    {
        /// <summary>
        /// xUnit makes a new class instance per test, so each test gets its own PosApi.
        /// </summary>
        private PosApi mApi = new PosApi("1234");

        static PosApiTests()
        {   //the stand-in POS API server, at the Api.Url of App.config
            // The entry point runs on a background task because the server blocks while it serves.
            // The --urls argument sets the address it listens on.
            Task.Run(() => Assembly.Load("PosServer").EntryPoint.Invoke(null, new object[] { new[] { "--urls", "http://127.0.0.1:5080" } }));

            // The loop tries to connect every 100 ms. After 100 failed tries the filter no longer
            // matches, so about 10 seconds in the SocketException escapes and the type initializer
            // fails.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", 5080).Dispose();
                    return;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private static void Refused(string pMessage, Action pCall)
        {
            // Assert.Throws needs the exact type Exception, not a subclass, and the message must
            // start with pMessage.
            Assert.StartsWith(pMessage, Assert.Throws<Exception>(pCall).Message);
        }

        [Fact]
        public void EmptyBbidIsRefused()
        {
            Assert.Throws<ArgumentException>(() => new PosApi(""));
        }

        /// <summary>
        /// The days count from today. The four cases are a start yesterday, a start and end 14 days
        /// ahead, an end one day before the start, and an end 15 days ahead.
        /// </summary>
        [Theory]
        [InlineData(-1, 0, "The Start date must")]
        [InlineData(14, 14, "The Start date may")]
        [InlineData(2, 1, "End date must")]
        [InlineData(0, 15, "The End date may")]
        public void InHouseWindowOutsideTheRulesIsRefused(int pStartDays, int pEndDays, string pMessage)
        {
            Refused(pMessage, () => mApi.GetInHouseRooms(DateTime.Today.AddDays(pStartDays), DateTime.Today.AddDays(pEndDays)));
        }

        [Fact]
        public void ExtraWithoutItsRequiredFieldsIsRefused()
        {
            // One Extra is filled in a field at a time, so each call is refused for the next
            // missing field. This expects PosApi to check fields in this order: account ID, null
            // extra, AccountID, StockCode, Reference, RoomID.
            Extra extra = new Extra();
            Refused("AccountID", () => mApi.CreateExtra("", extra));
            Refused("Extra may", () => mApi.CreateExtra("1", null));
            Refused("Extra.AccountID", () => mApi.CreateExtra("1", extra));
            extra.AccountID = 1;
            Refused("Extra.StockCode", () => mApi.CreateExtra("1", extra));
            extra.StockCode = "BAR";
            Refused("Extra.Reference", () => mApi.CreateExtra("1", extra));
            extra.Reference = "X";
            Refused("Extra.RoomID", () => mApi.CreateExtra("1", extra));
        }

        [Fact]
        public void PaymentWithoutItsRequiredFieldsIsRefused()
        {
            // The same checks run against both CreatePayment and ReversePayment through
            // method-group delegates.
            foreach (Func<string, Payment, Payment.Response> call in new Func<string, Payment, Payment.Response>[] { mApi.CreatePayment, mApi.ReversePayment })
            {
                Payment payment = new Payment();
                Refused("AccountID", () => call("", payment));
                Refused("Payment may", () => call("1", null));
                Refused("Payment.AccountID", () => call("1", payment));
                payment.AccountID = 1;
                Refused("Payment.Reference", () => call("1", payment));
            }
        }

        [Fact]
        public void IsOnlineWithTheApiUrlSet()
        {
            Assert.True(mApi.IsOnline());
        }

        [Fact]
        public void InHouseRoomsAreThoseInHouseInTheWindow()
        {
            InHouseGuests guests = mApi.GetInHouseRooms(DateTime.Today, DateTime.Today.AddDays(3));
            // For a window from today to today+3, Ann (-2 to +2) and Bob (-1 to +4) overlap it.
            // Cara arrives at +5, after the window ends, so she is left out.
            Assert.Equal(new[] { "Ann Smith", "Bob Jones" }, guests.Rooms.Select(r => r.GuestName));
        }

        [Fact]
        public void ExtraIsChargedToAKnownAccountOnly()
        {
            Extra extra = new Extra { AccountID = 1001, RoomID = 101, StockCode = "BAR", Reference = "X", Amount = 7.5m };
            Assert.True(mApi.CreateExtra("1001", extra).Success);
            // Account 9999 is not in the server's rooms, so it answers 404 with Success false. The
            // client returns that answer without throwing.
            Assert.False(mApi.CreateExtra("9999", extra).Success);
        }

        [Fact]
        public void PaymentIsTakenThenReversedOnce()
        {
            Payment payment = new Payment { AccountID = 1002, Reference = "P", Amount = 20m };
            Assert.True(mApi.CreatePayment("1002", payment).Success);
            Assert.True(mApi.ReversePayment("1002", payment).Success);
            // The first reversal removed the payment from the server's list, so a second one finds
            // nothing.
            Assert.False(mApi.ReversePayment("1002", payment).Success);
        }

        [Fact]
        public void UnknownBbidThrows()
        {
            // The server only has routes under 1234, so a call under 5678 gets no model back and
            // Execute throws.
            Assert.Throws<Exception>(() => new PosApi("5678").GetInHouseRooms());
        }
    }
}
