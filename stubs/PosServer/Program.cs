// Stands in for the hotel's POS API server: the wire contract of DalteRio.Client.ApiClient, in memory,
// for one establishment whose BBID is the setting bbid (default 1234).
WebApplication app = WebApplication.Create(args);
DateTime today = DateTime.Today;
Room[] rooms =
{
    new Room(101, "Sea View", 1001, "Ann Smith", today.AddDays(-2), today.AddDays(2)),
    new Room(102, "Garden", 1002, "Bob Jones", today.AddDays(-1), today.AddDays(4)),
    new Room(103, "Suite", 1003, "Cara Lee", today.AddDays(5), today.AddDays(8))
};
List<Extra> extras = new List<Extra>();
List<Payment> payments = new List<Payment>();
RouteGroupBuilder api = app.MapGroup(app.Configuration["bbid"] ?? "1234");

IResult Refused(string pMessage)
{
    return Results.NotFound(new Response(false, pMessage));
}

bool Unknown(int pAccountID)
{
    return !rooms.Any(r => r.AccountID == pAccountID);
}

api.MapGet("inhouse", (DateTime startDate, DateTime endDate) =>
    new { Rooms = rooms.Where(r => r.ArrivalDate <= endDate && r.DepartureDate >= startDate) });

api.MapPost("accounts/{accountId}/extras", (int accountId, Extra extra) =>
{
    if (Unknown(accountId))
    {
        return Refused($"No account {accountId}");
    }

    extras.Add(extra with { AccountID = accountId });
    decimal total = extras.Where(e => e.AccountID == accountId).Sum(e => e.Amount);
    return Results.Ok(new Response(true, $"{extra.Quantity} x {extra.StockCode} for {extra.Amount} charged to account {accountId}, extras now {total}"));
});

api.MapPost("accounts/{accountId}/payments", (int accountId, Payment payment) =>
{
    if (Unknown(accountId))
    {
        return Refused($"No account {accountId}");
    }

    payments.Add(payment with { AccountID = accountId });
    return Results.Ok(new Response(true, $"Payment {payment.Reference} of {payment.Amount} taken on account {accountId}"));
});

api.MapPost("accounts/{accountId}/payments/reverse", (int accountId, Payment payment) =>
{
    Payment kept = payments.FirstOrDefault(p => p.AccountID == accountId && p.Reference == payment.Reference);

    if (kept == null)
    {
        return Refused($"No payment {payment.Reference} on account {accountId}");
    }

    payments.Remove(kept);
    return Results.Ok(new Response(true, $"Payment {kept.Reference} of {kept.Amount} reversed on account {accountId}"));
});

app.Run();

record Room(int RoomID, string RoomName, int AccountID, string GuestName, DateTime ArrivalDate, DateTime DepartureDate);
record Extra(int AccountID, string StockCode, int Quantity, decimal Amount);
record Payment(int AccountID, string Reference, decimal Amount);
record Response(bool Success, string Message);
