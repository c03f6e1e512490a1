/*
 * Runs the GPS and RD8000 decoders on a named serial port fed by a SerialFeed process. Each test
 * formats the decoded properties into one invariant-culture string and compares it with the
 * expected text. Feed turns an inline sentence into a temporary file, or passes a sample name
 * through. It polls until the decoder has raised OnChange and the formatted state matches. The
 * decoder is stopped before the feed process is killed and its port entry removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Ixtador.Tools;
using Xunit;

namespace ObsaNex.Tests.Serial
{
    // Through a pseudo-terminal fed by stubs/serial/fake-device.sh; the run needs LD_PRELOAD=stubs/serial/ptyshim.so.
    public class SerialDeviceTests
    {
        // Feeds the lines (or the stand-in's sample file) on COM<n>, runs start(n), waits until read() gives expected after a change.
        static void Feed(string linesOrSample, Action<int> start, Action stop, Func<string> read, Func<bool> changed, string expected)
        {
            // A sentence starts with "$". Anything else is the name of a sample file, which
            // SerialFeed resolves in the stubs folder.
            bool temp = linesOrSample.StartsWith("$");
            string file = temp ? Path.GetTempFileName() : linesOrSample;
            // The trailing newline makes the sentence a complete line for the decoder.
            if (temp) File.WriteAllText(file, linesOrSample + "\n");
            string actual = null;
            try
            {
                using (var feed = new SerialFeed(file))
                {
                    start(feed.Port);
                    // Polls up to 200 × 50 ms = 10 s. read() is called only once changed() is
                    // true, so actual stays null if no change came. Otherwise it holds the last
                    // state read, which the assertion shows on timeout.
                    for (int i = 0; i < 200 && !(changed() && (actual = read()) == expected); i++) Thread.Sleep(50);
                    // Stops the decoder while the port still exists. Disposing the feed then kills
                    // the process and deletes the port entry.
                    stop();
                }
            }
            finally
            {
                // The temporary file is deleted even when start, the wait or stop throws.
                if (temp) File.Delete(file);
            }
            Assert.Equal(expected, actual);
        }

        [Fact]
        public void GpsControl_DecodesSampleFeed()
        {
            var gps = new GpsControl();
            int changes = 0;
            gps.OnChange += s => changes++;
            // Invariant formatting keeps a dot as the decimal separator whatever the culture.
            // Constellations that are in use print with " used".
            Feed("gps.nmea", n => gps.Start(n, 4800), gps.Stop, () => FormattableString.Invariant(
                $"{gps.Latitude:F6} {gps.Longitude:F6} {gps.AltitudeMSL:F1} {gps.AltitudeHAE:F1} {gps.dgps} {gps.NbSatUsed} {gps.NbSatViewed} {gps.pDop} {gps.Speed_kmh:F2} {gps.Cap:F1} {gps.Date:yyyy-MM-dd HH:mm:ss} ")
                + string.Join(",", gps.Constellations.Select(c => c.ToString())), () => changes > 0,
                "45.752057 4.842797 172.4 222.0 2 10 12 1.8 5.00 84.4 2026-12-13 10:15:30 " +
                "2 used,5 used,12 used,15 used,18 used,24 used,25 used,29 used,65 used,66 used,72,80");
        }

        // Fixes arriving in bursts are decoded one after the other, in order: each change reports the next minute of latitude.
        [Fact]
        public void GpsControl_DecodesBurstInOrder()
        {
            string file = Path.GetTempFileName();
            // i runs from 10 to 29, so the latitudes are 45° 10' up to 45° 29', one minute apart.
            File.WriteAllLines(file, Enumerable.Range(10, 20).Select(i => $"$GPGGA,0930{i}.00,45{i}.0000,N,00450.0000,E,1,05,1.2,35.0,M,47.0,M,,"));
            var gps = new GpsControl();
            var seen = new List<double>();
            // The lock is needed because OnChange is raised on the decoder's thread while the test
            // reads the list. Only valid fixes are recorded.
            gps.OnChange += s => { if (s.Valid) lock (seen) seen.Add(s.Latitude); };
            try
            {
                // A 0.002 s interval sends the sentences in bursts faster than one per poll.
                using (var feed = new SerialFeed(file, "0.002"))
                {
                    gps.Start(feed.Port, 4800);
                    for (int i = 0; i < 200 && seen.Count < 300; i++) Thread.Sleep(50);
                    gps.Stop();
                }
            }
            finally
            {
                File.Delete(file);
            }
            lock (seen)
                Assert.All(seen.Zip(seen.Skip(1), (a, b) => Math.Round((b - a) * 60)), step => Assert.Contains(step, new[] { 1.0, -19.0 }));
        }

        [Theory]
        [InlineData("$GPGGA,093000.00,4830.0000,S,00215.0000,W,1,05,1.2,35.0,M,47.0,M,,*53", "-48.500000 -2.250000 35.0 82.0 1 5")]
        [InlineData("$GPGGA,,4830.0000,S,00215.0000,W,1,05,1.2,35.0,M,47.0,M,,*77", "0.000000 0.000000 0.0 0.0 0 5")]
        public void GpsControl_Gga(string line, string expected)
        {
            var gps = new GpsControl();
            int changes = 0;
            gps.OnChange += s => changes++;
            Feed(line, n => gps.Start(n, 4800), gps.Stop, () => FormattableString.Invariant(
                $"{gps.Latitude:F6} {gps.Longitude:F6} {gps.AltitudeMSL:F1} {gps.AltitudeHAE:F1} {gps.dgps} {gps.NbSatUsed}"), () => changes > 0, expected);
        }

        [Theory]
        [InlineData("rd8000.txt", "True 318 320Hz 34 24 26 $RD8K,2,1,B2C,0318,CD,320Hz,59,---,L,L,cm,34,mA,24,dB,26,dBuV,0")]
        [InlineData("$RD8K,2,1,B2C,0318,CD,320Hz,59*7B", "False 0  0 0 0 ")]
        public void RD8000Control_DecodesFrame(string feed, string expected)
        {
            var rd = new RD8000Control();
            int changes = 0;
            rd.OnChange += s => changes++;
            Feed(feed, n => rd.Start(n, 9600), rd.Stop, () => $"{rd.Valid} {rd.ID} {rd.Frequence} {rd.Profondeur} {rd.Courant} {rd.Gradient} {rd.Trame}",
                () => changes > 0, expected);
        }
    }
}
