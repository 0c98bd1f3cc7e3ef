/*
 * Holds the answer to the inhouse request: a list of rooms, each with its guest, account and
 * arrival and departure dates.
 */
using System;
using System.Collections.Generic;

namespace DalteRio.Models
{
    public class InHouseGuests
    {
        public List<Room> Rooms { get; set; }

        public class Room
        {
            public int RoomID { get; set; }
            public string RoomName { get; set; }
            /// <summary>
            /// This is the account that extras and payments are posted to, as a path segment.
            /// </summary>
            public int AccountID { get; set; }
            public string GuestName { get; set; }
            public DateTime ArrivalDate { get; set; }
            public DateTime DepartureDate { get; set; }
        }
    }
}
