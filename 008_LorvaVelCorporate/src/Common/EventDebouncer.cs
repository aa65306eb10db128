/*
 * Suppresses repeated events by identifier using a shared static list of identifier and timestamp
 * pairs. Each ShouldBounce call first purges entries older than 1000 ms. It then returns true and
 * records the identifier if no entry remains for it, or false if one does.
 */
using System.Collections.Generic;
using System.Linq;

namespace LorvaVel.Corporate.Common
{
    public static class EventDebouncer
    {
        public static List<DebouncedEvent> EventList
        {
            get
            {
                return eventList;
            }
            set
            {
                eventList = value;
            }
        }

        public static bool ShouldBounce(string id)
        {
            ClearEventList();
            if (EventList.Any(x => x.Identifier.Equals(id)))
            {
                return false;
            }
            else
            {
                // The timestamp is written only here and never refreshed by later calls, so the
                // 1000 ms window counts from the first accepted call. Example: calls at 0, 600 and
                // 1100 ms give true, false, true.
                EventList.Add(new DebouncedEvent { Identifier = id, LastBounce = DateTime.Now });
                return true;
            }
        }

        private static void ClearEventList()
        {
            EventList.RemoveAll(x => (DateTime.Now - x.LastBounce).TotalMilliseconds > 1000);
        }

        private static List<DebouncedEvent> eventList = new List<DebouncedEvent>();
    }
}
