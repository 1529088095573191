/*
 * Wraps access to a fax service object and logs through log4net; DeleteFile removes a file if it
 * exists and logs any failure.
 */
using System;
using System.IO;
using System.Collections;

namespace EvviFen
{
    public class Fax
    {
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(Fax));

        FXAPI.wfApi sdk;
        public string SendFax(FXObject obj, ArrayList recipients)
        {
            return string.Empty;
        }

        /// <summary>
        /// A failed delete is only logged, so the caller continues as if the file were gone.
        /// </summary>
        private void DeleteFile(string filepath)
        {
            try
            {
                if (System.IO.File.Exists(filepath))
                    System.IO.File.Delete(filepath);
            }
            catch (Exception e)
            {
                log.Error("File delete error: " + e.Message);
            }
        }
    }
}
