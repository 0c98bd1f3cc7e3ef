/*
 * Connects to the POS API with the BBID from the first command-line argument, or 1234, prints
 * whether it is online and lists the in-house rooms. It then charges an extra to the first room's
 * account, takes a payment there and reverses that same payment, printing each response. Any
 * exception along the way ends the run with its message printed.
 */
using System;
using DalteRio.Api;
using DalteRio.Models;

try
{
    PosApi api = new PosApi(args.Length > 0 ? args[0] : "1234");
    Console.WriteLine("Online: " + api.IsOnline());

    InHouseGuests guests = api.GetInHouseRooms();
    foreach (InHouseGuests.Room room in guests.Rooms)
    {
        Console.WriteLine($"{room.RoomName}: {room.GuestName}, account {room.AccountID}, {room.ArrivalDate:d} to {room.DepartureDate:d}");
    }

    // An empty Rooms list makes this index throw, and the catch below prints the message.
    InHouseGuests.Room first = guests.Rooms[0];
    string account = first.AccountID.ToString();
    Extra.Response extra = api.CreateExtra(account, new Extra { AccountID = first.AccountID, RoomID = first.RoomID, StockCode = "MINIBAR", Reference = "EX-1", Quantity = 2, Amount = 9.50m });
    Console.WriteLine($"Extra: {extra.Success}, {extra.Message}");

    Payment payment = new Payment { AccountID = first.AccountID, Reference = "PAY-1", Amount = 9.50m };
    Payment.Response paid = api.CreatePayment(account, payment);
    Console.WriteLine($"Payment: {paid.Success}, {paid.Message}");
    // The same Payment object is sent again, so the reversal carries the reference PAY-1 of the
    // payment just taken.
    Payment.Response reversed = api.ReversePayment(account, payment);
    Console.WriteLine($"Reversal: {reversed.Success}, {reversed.Message}");
}
catch (Exception e)
{
    Console.WriteLine(e.Message);
}
