/*
 * Loads contacts that have a fax number from an Exchange mailbox over WebDAV and turns them into
 * FXRecipient objects. LoadExContacts picks one of two login paths. The forms-based path posts the
 * credentials to the server's owaauth.dll and reuses the cookies it gets back. The other path
 * sends Negotiate or Basic credentials directly. Both paths then send the same SEARCH query over
 * the user's folder, parse the XML reply and hand four node lists to GetContactXML, which pairs
 * them by position. Failures are logged and rethrown as a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Security;
using System.IO;
using System.Web;
using System.Xml;
using System.Xml.XPath;
using System.Security.Cryptography.X509Certificates;
using System.Data;
using log4net;
using log4net.Config;

namespace EvviFen
{
    public class Exchange
    {
        /// <summary>
        /// One static logger is shared by every instance.
        /// </summary>
        private static ILog log = LogManager.GetLogger(typeof(Exchange));
        #region Memberfunktionen

        public Exchange()
        {
        }


        #region LoadExContacts
        /// <summary>
        /// Load the contacts from exchange server
        /// </summary>
        /// <param name="user"></param>
        /// <param name="pass"></param>
        /// <param name="fbaEnabled"></param>
        /// <param name="url"></param>
        /// <param name="domain"></param>
        /// <returns>list of contacts</returns>
        public List<FXRecipient> LoadExContacts(string user, string pass, bool fbaEnabled, string url, string domain)
        {
            // This empty list is always replaced by the result of the branch below.
            List<FXRecipient> contacts=new List<FXRecipient>();

            if (fbaEnabled)
            {
                contacts = this.LoadContactsFBA(user, pass, domain, url);
            }
            else
            {
                contacts = this.LoadContactsNFBA(user, pass, domain, url);
            }
            return contacts;
        }
        #endregion

        private List<FXRecipient> LoadContactsFBA(string user, string pass, string domain, string url)
        {
            bool failed = false;
            log.Info("FBA Access Starts.");
            List<FXRecipient> retList = new List<FXRecipient>();

            HttpWebRequest webReq = null;
            HttpWebResponse webResp = null;

            // The user's folder is url plus user plus a slash, so url must end in a slash. For
            // example, a url ending in /exchange/ and user u give .../exchange/u/.
            string requestUri = url + user + "/";

            // Searching for a slash from index 8 skips the scheme, so the substring keeps only the
            // scheme and host before the login path is appended. If there is no slash after that
            // point, IndexOf returns -1 and Substring throws before the try block, so nothing is
            // logged.
            string RequestURIAuth = url.Substring(0, url.IndexOf("/", 8)) + "/exchweb/bin/auth/owaauth.dll";
            string ndataString = "";
            byte[] ndata = null;

            byte[] credBuffer = null;
            Stream reqStrm = null;
            Stream respStrm = null;

            XmlDocument doc = null;

            XmlNodeList fnList = null;
            XmlNodeList lnList = null;
            XmlNodeList faList = null;
            XmlNodeList companyList = null;

            try
            {
                // The query asks for given name, surname, fax number and organization for every
                // item under the folder, at any depth, whose fax is not null. Single quotes are
                // doubled for the SQL string literal, and the result is then XML-escaped so it can
                // sit inside the XML body.
                ndataString = @"<?xml version=""1.0""?><D:searchrequest xmlns:D = ""DAV:"" ><D:sql>" +
                       "SELECT \"urn:schemas:contacts:givenName\", \"urn:schemas:contacts:sn\", \"urn:schemas:contacts:facsimiletelephonenumber\", \"urn:schemas:contacts:o\"  " +
                       "FROM SCOPE ('DEEP TRAVERSAL OF \"" + System.Security.SecurityElement.Escape(requestUri.Replace("'", "''")) + "\"')" +
                       @"WHERE ""urn:schemas:contacts:facsimiletelephonenumber"" is not null</D:sql></D:searchrequest>";

                //Creates a container to hold cookies
                CookieContainer cookieContainer = new CookieContainer();
                // The first request logs in with a form post. The cookie container collects the
                // session cookies that the SEARCH request later sends back.
                webReq = (HttpWebRequest)WebRequest.Create(new Uri(RequestURIAuth));
                webReq.CookieContainer = cookieContainer;
                webReq.Method = "POST";
                webReq.KeepAlive = false;
                webReq.ContentType = "application/x-www-form-urlencoded";
                // The form fields are URL-encoded one by one. Domain and user are joined with a
                // backslash, and destination is the original url.
                credBuffer = Encoding.UTF8.GetBytes(string.Format("destination={0}&username={1}\\{2}&password={3}",
                    HttpUtility.UrlEncode(url), HttpUtility.UrlEncode(domain), HttpUtility.UrlEncode(user), HttpUtility.UrlEncode(pass)));
                // ContentLength has to be set before the request stream is opened and written.
                webReq.ContentLength = credBuffer.Length;
                reqStrm = webReq.GetRequestStream();
                reqStrm.Write(credBuffer, 0, credBuffer.Length);
                reqStrm.Close();

                // Only the cookies from this response are needed; its body is not read, and the
                // response is closed so that its connection is free for the next login.
                webResp = (HttpWebResponse)webReq.GetResponse();
                webResp.Close();

                // The second request targets the user's folder with the same cookie container, so
                // the login session from the first request applies.
                webReq = (HttpWebRequest)WebRequest.Create(new Uri(requestUri));
                webReq.CookieContainer = cookieContainer;
                webReq.Method = "SEARCH";
                webReq.KeepAlive = false;
                webReq.ContentType = "text/xml";
                ndata = System.Text.Encoding.UTF8.GetBytes(ndataString);
                webReq.ContentLength = ndata.Length;
                reqStrm = webReq.GetRequestStream();
                reqStrm.Write(ndata, 0, ndata.Length);
                reqStrm.Close();

                // A non-success status makes GetResponse throw a WebException, which leads into
                // the catch block.
                webResp = (HttpWebResponse)webReq.GetResponse();
                respStrm = webResp.GetResponseStream();

                doc = new XmlDocument();
                doc.Load(respStrm);

                // GetElementsByTagName matches the qualified name, so these lookups only find
                // nodes if the server's reply uses the prefix d for these properties.
                fnList = doc.GetElementsByTagName("d:givenName");
                lnList = doc.GetElementsByTagName("d:sn");
                faList = doc.GetElementsByTagName("d:facsimiletelephonenumber");
                companyList = doc.GetElementsByTagName("d:o");

                // The lists are paired by index, so the i-th element of each list is taken to
                // belong to the same contact.
                retList = GetContactXML(fnList, lnList, faList, companyList);
                log.Info("LoadExContacts FBA complete.");

                respStrm.Close();
                log.Debug("Reponsestream clean up");
                webResp.Close();
                log.Debug("Reponse clean up");
                reqStrm.Close();
                log.Debug("Requeststream clean up");
                webReq.Abort();
                log.Debug("Request clean up");
            }
            catch (Exception e)
            {
                // This flag tells the finally block which cleanup to run.
                failed = true;
                log.Error(e.Message, e);
                // The new exception carries e's message and e's inner exception; the log entry
                // above keeps e itself.
                throw new Exception(e.Message, e.InnerException);
            }
            finally
            {
                // After a failure only the response, and with it its stream, is closed here.
                if (!failed)
                {
                    // On success, the objects already closed in the try block are closed again.
                    respStrm.Close();
                    webResp.Close();
                    reqStrm.Close();
                    webReq.Abort();
                }
                else if (webResp != null)
                    webResp.Close();
            }
            // This line is reached only on success, because the catch block always throws.
            return retList;
          
        }

        private List<FXRecipient> LoadContactsNFBA(string user, string pass, string domain, string url)
        {
            bool failed = false;
            log.Info("NFBA Access Starts.");
            List<FXRecipient> retList = new List<FXRecipient>();

            HttpWebRequest webReq = null;
            HttpWebResponse webResp = null;
            CredentialCache cc;
            // The folder address is built the same way as in the forms-based path and also serves
            // as the key for the credential cache.
            string uri = url + user + "/";

            string ndataString = "";
            byte[] ndata = null;

            Stream reqStrm = null;
            Stream respStrm = null;

            XmlDocument doc = null;

            XmlNodeList fnList = null;
            XmlNodeList lnList = null;
            XmlNodeList faList = null;
            XmlNodeList companyList = null;

            try
            {

                ndataString = @"<?xml version=""1.0""?><D:searchrequest xmlns:D = ""DAV:"" ><D:sql>" +
                    "SELECT \"urn:schemas:contacts:givenName\", \"urn:schemas:contacts:sn\", \"urn:schemas:contacts:facsimiletelephonenumber\", \"urn:schemas:contacts:o\"  " +
                    "FROM SCOPE ('DEEP TRAVERSAL OF \"" + System.Security.SecurityElement.Escape(uri.Replace("'", "''")) + "\"')" + 
                    @"WHERE ""urn:schemas:contacts:facsimiletelephonenumber"" is not null</D:sql></D:searchrequest>";

                // The same credentials are registered for both Negotiate and Basic on the folder
                // address, so either scheme the server challenges with can be answered.
                cc = new CredentialCache();
                cc.Add(new Uri(uri), "Negotiate", new NetworkCredential(user, pass, domain));
                cc.Add(new Uri(uri), "Basic", new NetworkCredential(user, pass, domain));

                webReq = (HttpWebRequest)WebRequest.Create(uri);
                webReq.Credentials = cc;
                webReq.Method = "SEARCH";
                // Unlike the forms-based path, this request keeps the connection alive. It is a
                // single request, with no separate login.
                webReq.KeepAlive = true;
                webReq.ContentType = "text/xml";
                ndata = System.Text.Encoding.UTF8.GetBytes(ndataString);
                webReq.ContentLength = ndata.Length;
                reqStrm = webReq.GetRequestStream();
                reqStrm.Write(ndata, 0, ndata.Length);
                reqStrm.Close();

                webResp = (HttpWebResponse)webReq.GetResponse();
                respStrm = webResp.GetResponseStream();

                doc = new XmlDocument();
                doc.Load(respStrm);

                // The order of these lookups does not matter, because each list is passed to
                // GetContactXML as its own argument.
                lnList = doc.GetElementsByTagName("d:sn");
                fnList = doc.GetElementsByTagName("d:givenName");
                faList = doc.GetElementsByTagName("d:facsimiletelephonenumber");
                companyList = doc.GetElementsByTagName("d:o");

                retList = GetContactXML(fnList, lnList, faList, companyList);
                log.Info("LoadExContacts NFA complete.");

                respStrm.Close();
                webResp.Close();
                reqStrm.Close();
                webReq.Abort();
            }
            catch(Exception e)
            {
                failed = true;
                log.Error(e.Message, e);
                throw new Exception(e.Message, e.InnerException);
            }
            finally 
            {
                // The cleanup mirrors the forms-based path: full cleanup on success, and after a
                // failure only the response is closed.
                if (!failed)
                {
                    reqStrm.Close();
                    webReq.Abort();
                    webResp.Close();
                    respStrm.Close();
                }
                else if (webResp != null)
                    webResp.Close();
            }
            return retList;
        }

        /// <summary>
        /// Builds one recipient per entry in the given-name list, reading the other three lists at
        /// the same index.
        /// </summary>
        private List<FXRecipient> GetContactXML(XmlNodeList fnNode, XmlNodeList lnNode, XmlNodeList faxNode, XmlNodeList compNode)
        {
            string firstN;
            string lastN;
            string fax;
            string company;

            List<FXRecipient> recList = new List<FXRecipient>();


            log.Info("Contacts count: " + fnNode.Count);
            // The loop count comes from the given-name list alone. If any other list is shorter,
            // Item returns null and reading InnerText throws a NullReferenceException.
            for (int i = 0; i < fnNode.Count; i++)
            {
                firstN = fnNode.Item(i).InnerText;
                lastN = lnNode.Item(i).InnerText;
                fax = faxNode.Item(i).InnerText;
                company = compNode.Item(i).InnerText;

                // The display name is the first and last name joined by a space, so "Ann" and
                // "Lee" give "Ann Lee". An empty first name leaves a leading space.
                FXRecipient rec = new FXRecipient(firstN + " " + lastN, company, fax, "", "", false);

                recList.Add(rec);

            }


            return recList;
        }

        #endregion
    }
}
