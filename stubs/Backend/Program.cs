// Stand-in of the cloud service: the console start (`dotnet run --project stubs/Backend -- 5080`).
using System;
using System.Threading;

namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
            Service service = new Service();
            service.Start(port);
            Console.WriteLine("Backend listening on " + service.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
