/*
 * Reports whether the update host name resolves in DNS, returning false on any exception, before
 * downloads are attempted.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace tablePr
{
    class checkConnection
    {
        public static bool update()
        {
            try
            {
                Dns.GetHostEntry("updates.example");
                return true;
            }
            catch
            {

                return false;
            }

        }
    }
}
