/*
 * Hosts CalendarService as a web service at the URI given as the first argument, prints that URI,
 * then sleeps forever so the host stays open.
 */
using Grid_API.CalendarService_Layer;
using System;
using System.ServiceModel.Web;
using System.Threading;

namespace Grid_API
{
    public class Program
    {
        static void Main(string[] args)
        {
            new WebServiceHost(typeof(CalendarService), new Uri(args[0])).Open();
            Console.WriteLine(args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
