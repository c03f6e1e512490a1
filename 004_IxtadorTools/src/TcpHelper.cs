/*
 * Two reachability checks that report false instead of throwing: one only resolves a fixed host
 * name through DNS, the other opens and immediately disposes a TCP connection to its port 80.
 */
using System;
using System.Net.Sockets;

namespace Ixtador.Tools
{
    public class TcpHelper
    {
        public static bool InternetConnectionExists2()
        {
            try
            {
                System.Net.Dns.GetHostEntry("www.google.com");
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool InternetConnectionExists()
        {
            try
            {
                using (var socket = new TcpClient("www.google.com", 80))
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
