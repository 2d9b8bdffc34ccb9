// Stand-in for SYLETOMessaging, which no package serves: the messaging module the site sends mail through.
using System;

namespace SYLETOMessaging
{
    public class SYLETOMessagingException : Exception
    {
        public SYLETOMessagingException(string message, Exception inner) : base(message, inner) { }
    }

    public static class MsgModule
    {
        public static void Send(string to, string template, string[] parameters)
        {
            throw new SYLETOMessagingException("Messaging is not configured", null);
        }
    }
}
