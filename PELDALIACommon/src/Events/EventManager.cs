/*
 * Keeps one static registry of EventInfo objects, filled from single events, from every public
 * event of a type or assembly, or only from events marked with ManagableEventAttribute. Every bulk
 * method funnels through AddEvent, which skips nulls and events already present, so the counts
 * returned are of newly registered events only. Queries return fresh lists filtered by the type or
 * assembly each event was reflected through.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using PELDALIA.Common.Attributes;

namespace PELDALIA.Common.Events
{
    public class EventManager
    {
        static List<EventInfo> _events;

        static EventManager()
        {
            _events = new List<EventInfo>();
        }

        /// <summary>
        /// True only when event_info is non-null and not already in the registry.
        /// </summary>
        public static bool AddEvent(EventInfo event_info)
        {
            if (event_info != null)
            {
                if (!_events.Contains(event_info))
                {
                    _events.Add(event_info);
                    return true;
                }
            }
            return false;
        }

        public static int AddAllEventsOf(Type type)
        {
            int result = 0;
            if (type != null)
            {
                foreach (EventInfo ei in type.GetEvents())
                {
                    if (AddEvent(ei))
                        result++;
                }
            }
            return result;
        }

        public static int AddAllEventsOf(Assembly assembly)
        {
            int result = 0;
            if (assembly != null)
            {
                foreach (Module m in assembly.GetModules())
                {
                    foreach (Type t in m.GetTypes())
                    {
                        // Each type's count is summed; e.g. two types each adding three new events
                        // give 6.
                        result += AddAllEventsOf(t);
                    }
                }
            }
            return result;
        }

        public static int AddAllManagableEventsOf(Type type)
        {
            int result = 0;
            if (type != null)
            {
                foreach (EventInfo ei in type.GetEvents())
                {
                    bool add = false;
                    // The attribute search includes inherited attributes, since
                    // GetCustomAttributes is called with true.
                    foreach (Attribute attr in ei.GetCustomAttributes(true))
                    {
                        if (attr is ManagableEventAttribute)
                            add = true;
                    }
                    if (add && AddEvent(ei))
                        result++;
                }
            }
            return result;
        }

        public static int AddAllManagableEventsOf(Assembly assembly)
        {
            int result = 0;
            if (assembly != null)
            {
                foreach (Module m in assembly.GetModules())
                {
                    foreach (Type t in m.GetTypes())
                    {
                        result += AddAllManagableEventsOf(t);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A copy, so callers cannot alter the registry.
        /// </summary>
        public static List<EventInfo> GetAllEvents()
        {
            return new List<EventInfo>(_events.ToArray());
        }

        /// <summary>
        /// Matches on ReflectedType, the type the EventInfo was obtained from, which is not
        /// necessarily the type declaring the event.
        /// </summary>
        public static List<EventInfo> GetEventsOf(Type type)
        {
            List<EventInfo> eis = new List<EventInfo>();
            foreach (EventInfo ei in _events)
            {
                if (ei.ReflectedType == type)
                    eis.Add(ei);
            }
            return eis;
        }

        public static List<EventInfo> GetEventsOf(Assembly assembly)
        {
            List<EventInfo> eis = new List<EventInfo>();
            // A null assembly yields an empty list rather than every event.
            if (assembly != null)
            {
                foreach (EventInfo ei in _events)
                {
                    if (ei.ReflectedType.Assembly == assembly)
                        eis.Add(ei);
                }
            }
            return eis;
        }
    }
}
