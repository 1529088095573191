using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace XRXNetWebservices
{
    /// <summary>
    /// Main Class for Static Content of Webservices
    /// </summary>
    public class XRXWebservicesMain
    {
        /// <summary>
        /// Static Version String for Webservices
        /// </summary>
        private static string version = "2.41";

        /// <summary>
        /// Verion getter
        /// </summary>
        public static string Version
        {
            get
            {
                return version;
            }
        }

        private static bool initDone=false;

        /// <summary>
        /// This method have to be called before using the webservice, to initialize need variables
        /// </summary>
        public static void init()
        {
            // Adds a handler to the process-wide validation callback, so it applies to every HTTPS
            // request in the application domain; each call to init adds one more handler.
            ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(
                delegate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslError)
                {
                    // A server certificate is accepted only when no chain, name or availability
                    // error was reported.
                    return sslError == SslPolicyErrors.None;
                }
            );
            initDone = true;
        }

        /// <summary>
        /// Returns true if initionialization method is finished
        /// </summary>
        public static bool InitDone
        {
            get
            {
                return initDone;
            }
        }

    }
}
