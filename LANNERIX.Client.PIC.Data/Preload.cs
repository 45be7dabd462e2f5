using System;

namespace LANNERIX.Client.PIC.Data
{
    public class Preload
    {
        public static void LoadWebService()
        {
            // Call this method to warm up the web service connection on a background thread
            System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(GetVersionThread));
            t.Start();
        }

        private static void GetVersionThread()
        {
            try
            {
                WS_PIC.Service svc = new WS_PIC.Service();
                // The result and any exception are ignored. The call only opens the connection
                // early, so later calls start faster.
                svc.GetApplicationVersion(String.Empty);
            }
            catch { }
        }
    }
}
