/*
 * Game-context model that treats its ticket list as a queue read from the front, together with a
 * minimum ticket count taken from the data.
 */
using Belsavel.Core;
using System;
using System.Collections.Generic;

namespace Belsavel.OrderBoard
{
    public class OrderTicketList : GameContextModel<OrderTicketListMessage,OrderTicketList>
    {
        /// <summary>
        /// Linear search that returns the first ticket with a matching id, or null.
        /// </summary>
        private SingleOrderTicketMessage LoadById(string id)
        {
            foreach (var ticket in Data.tickets)
            {
                if (id == ticket.id)
                {
                    return ticket;
                }
            }
            return null;
        }

        /// <summary>
        /// A null list is replaced with a new empty list and stored, so the caller gets the live
        /// list, and changes made to it persist in the data.
        /// </summary>
        public List<SingleOrderTicketMessage> GetTickets()
        {
            if (Data.tickets == null)
            {
                SingleOrderTicketMessage[] ticketArray = { };
                Data.tickets = new List<SingleOrderTicketMessage>(ticketArray);
            }
            return Data.tickets;
        }

        public bool HasTickets()
        {
            return Data.tickets != null && Data.tickets.Count > 0;
        }

        public String PeekTopTicket()
        {
            return HasTickets() ? Data.tickets[0].id : null;
        }

        /// <summary>
        /// Returns null when there are no tickets. Otherwise it removes index 0, and RemoveAt
        /// shifts the remaining tickets down by one.
        /// </summary>
        public SingleOrderTicketMessage PopTopTicket()
        {
            if (!HasTickets())
            {
                return null;
            }
            var rval = Data.tickets[0];
            Data.tickets.RemoveAt(0);
            return rval;
        }

        public int MinTickets
        {
            get
            {
                return Data.minTickets;
            }
        }
    }
}
