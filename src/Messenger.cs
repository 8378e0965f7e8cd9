/*
 * Routes named events to handlers: AddListener chains each handler onto the delegate kept under
 * its key, and Broadcast runs that chain in the order the handlers were added.
 */
using System;
using System.Collections.Generic;

public static class Messenger
{
    static readonly Dictionary<string, Action> eventTable = new Dictionary<string, Action>();

    public static void AddListener(string eventType, Action handler)
    {
        eventTable.TryGetValue(eventType, out Action listeners);
        // An unknown key gives null, and null plus the handler is that handler alone.
        eventTable[eventType] = listeners + handler;
    }

    public static void Broadcast(string eventType, MessengerMode mode = MessengerMode.DONT_REQUIRE_LISTENER)
    {
        if (eventTable.TryGetValue(eventType, out Action listeners))
        {
            listeners();
        }
        else if (mode == MessengerMode.REQUIRE_LISTENER)
        {
            // Only a REQUIRE_LISTENER broadcast with no key throws.
            throw new Exception("Broadcasting message " + eventType + " but no listener found.");
        }
    }
}
