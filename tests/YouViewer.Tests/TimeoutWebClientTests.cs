/*
 * Starts a loopback listener that never reads or replies, then checks that TimeoutWebClient throws
 * a WebException well within ten seconds.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using App;
using Xunit;

public class TimeoutWebClientTests
{
    [Fact]
    public void GivesUpAfterItsTimeoutWhenTheServerNeverAnswers()
    {
        // Port 0 lets the operating system choose a free port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var client = new TimeoutWebClient { Timeout = 500 };
            Stopwatch watch = Stopwatch.StartNew();
            Assert.Throws<WebException>(() => client.DownloadString("http://127.0.0.1:" + port + "/"));
            // The 10000 ms bound is deliberately loose against the 500 ms timeout.
            Assert.True(watch.ElapsedMilliseconds < 10000);
        }
        finally
        {
            // The listener is stopped even when an assertion fails.
            listener.Stop();
        }
    }
}
