/*
 * Builds an exception with nested details and prints them, then stores a list through the web
 * state provider inside a hand-made request context with an in-process session. The tests expect
 * error details and child elements to be sorted by label. Here that gives Account (with Currency,
 * then Owner), then Amount, then Order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Minerex.Financial.Framework;
using Minerex.Financial.Framework.Eventing.Web;

namespace Example
{
    /// <summary>
    /// Shows the library's use: an exception's sorted details, and state kept in the ASP.NET session.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            List<DisplayElement> details = new List<DisplayElement>
            {
                new DisplayElement("Order", "42"),
                new DisplayElement("Account", "DE-7", new List<DisplayElement> { new DisplayElement("Owner", "Smith"), new DisplayElement("Currency", "EUR") }),
                new DisplayElement("Amount", "1000.00")
            };
            // The null is the inner exception, and the last argument is the message shown to the
            // user.
            TFException exception = new TFException("Transfer failed", null, details, "Check the account and try again.");
            foreach (DisplayElement detail in exception.ErrorDetails)
            {
                Console.WriteLine("{0}: {1}", detail.DisplayLabel, detail.DisplayText);
                foreach (DisplayElement child in detail.ChildDisplayElements)
                {
                    Console.WriteLine("    {0}: {1}", child.DisplayLabel, child.DisplayText);
                }
            }
            Console.WriteLine(exception.UserActionMessage);

            // Plays the web server's part: a request with an in-process session.
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            // Attaches a writable session of mode InProc to the context, with a 20-minute timeout,
            // marked as new.
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("example", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            // The tests show the provider reports itself disabled when HttpContext.Current is
            // null, so the context must be current before the provider is used.
            HttpContext.Current = context;

            WebStateProvider provider = new WebStateProvider();
            List<string> basket = new List<string> { "bond", "share" };
            provider.Persist("basket", basket);
            // Changes the caller's list after it was persisted. If the InProc session keeps a
            // serialized copy, as the tests expect, the output is "Stored items: 2; caller's
            // items: 3".
            basket.Add("fund");
            List<string> stored = (List<string>)provider.Retrieve("basket");
            Console.WriteLine("Stored items: {0}; caller's items: {1}", stored.Count, basket.Count);
        }
    }
}
