// Stand-in for SharpRaven, the old Sentry crash-report client, which is not served here.
// It sends nothing anywhere: a captured exception is written to standard error.
using System;

namespace SharpRaven
{
    public class RavenClient
    {
        public RavenClient(string dsn)
        {
        }

        public string Release { get; set; }

        public string CaptureException(Exception exception)
        {
            Console.Error.WriteLine("[" + Release + "] " + exception);
            return null;
        }
    }
}
