/*
 * Polls a networked device over SNMP until a given job reaches a finished state, then decides
 * whether it succeeded. checkJobSuccess calls getJobCurrentState again and again. That method
 * walks the job-state table and picks the row whose OID ends with the job id encoded by convertID.
 * Once the state is "17", isJobSuccessful walks the state-reason table the same way and turns its
 * bit mask into text with getCompletedError. Every walk uses the community string set in the
 * constructor, and each call walks afresh, so no device data is kept between calls.
 */
namespace EvviFen
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lextm.SharpSnmpLib;
    using System.Net;
    using System.Threading;
    using System.Data.Odbc;
    using log4net;

    public class JobStatus
    {
        /// <summary>
        /// Upper bound on polling tries in checkJobSuccess; with the 500 ms sleep between tries
        /// this gives the roughly one-minute limit.
        /// </summary>
        private const int SCAN_CHECK_MAX = 120;
        
        /// <summary>
        /// Subtree walked for each job's current state; rows are matched by the suffix that
        /// convertID produces, not by an exact OID.
        /// </summary>
        private ObjectIdentifier jobStateOID = new ObjectIdentifier(new uint[] { 1, 3 , 6 , 1 , 4 , 1 , 253 , 8 , 59 , 6 , 1 , 1 , 9 });

        /* 1.3.6.1.4.1.253.8.59.6.1.1.10.1.1.88 */
        private ObjectIdentifier jobStateReasonOID = new ObjectIdentifier(new uint[] { 1, 3 , 6 , 1 , 4 , 1 , 253 , 8 , 59 , 6 , 1 , 1 , 10});

        /// <summary>
        /// Single-bit flags, one per power of two, so one reason value can carry several at once;
        /// getCompletedError tests each with a bitwise AND.
        /// </summary>
        private const int JOB_INCOMING = 1;
        private const int JOB_HOLD_SET = 2;
        private const int JOB_PROCESS_AFTER_SPECIFIED = 4;
        private const int REQUIRED_RESOURCES_NOT_READY = 8;
        private const int SUCCESSFUL = 16;
        private const int COMPLETED_WITH_WARNINGS = 32;
        private const int COMPLETED_WITH_ERRORS = 64;
        private const int JOB_CANCELED_BY_USER = 128;
        private const int JOB_CANCELED_BY_OPERATOR = 256;
        private const int ABORTED_BY_SYSTEM = 512;

        private static readonly ILog log = LogManager.GetLogger(typeof(JobStatus));

        /// <summary>
        /// Default community string, used unless the constructor is given a non-empty one.
        /// </summary>
        private string community = "public";

        public JobStatus(string logLocation, string communityStr)
        {
            log.Debug("communityStr received");
            // communityStr must not be null, since CompareTo is called on it; an empty string
            // keeps the default.
            if (communityStr.CompareTo("") != 0)
            {
                community = communityStr;
            }
            
            log.Debug("Community configured");
        }

        /* 
         * from 10.20.30.40 to 
         * .11.49.48.46.50.48.46.51.48.46.52.48
         */
        protected string convertID(string fromDev)
        {
            log.Debug("convertId: " + fromDev);
            string ret = "";
            int nLen = fromDev.Length;
            // The result is the length followed by each character's numeric code, the form used to
            // match row OIDs; for "1.2" this gives ".3.49.46.50".
            ret = "." + nLen.ToString();
            for (int i = 0; i < nLen; i++)
            {
                ret += "." + Convert.ToInt32(fromDev[i]);
            }
            log.Debug("convertId: done");
            return ret;
        }

        /// <summary>
        /// Builds a label by appending one phrase per set flag, in ascending bit order. Code 16
        /// gives exactly "Successful", while 48 gives "SuccessfulCompleted With Warnings:". A code
        /// of 0, or one with none of these bits, gives "". A non-numeric errCode makes
        /// Convert.ToInt32 throw a FormatException.
        /// </summary>
        protected string getCompletedError(string errCode)
        {
            string ret = "";
            int code = Convert.ToInt32(errCode);
            int chk = (code & JOB_INCOMING);
            int errCnt = 0;
            if (chk > 0)
            {
                ret += "Job Incoming:";
                errCnt ++;
            }
            chk = (code & JOB_HOLD_SET);
            if (chk > 0)
            {
              ret += "Job Hold Set:";
              errCnt ++;
            }
            chk = (code & JOB_PROCESS_AFTER_SPECIFIED);
            if (chk > 0)
            {
                ret += "Job Process After Specified:";
                errCnt ++;
            }

            chk = (code & REQUIRED_RESOURCES_NOT_READY);
            if (chk > 0)
            {
                ret += "Required Resources Not Ready:";
                errCnt++;
            }
            chk = (code & SUCCESSFUL);
            if (chk > 0)
            {
                // No colon follows this phrase, so a value with only the 16 bit yields exactly the
                // string isJobSuccessful compares against.
                ret += "Successful";
                errCnt ++;
            }
            chk = (code & COMPLETED_WITH_WARNINGS);
            if (chk > 0)
            {
                ret += "Completed With Warnings:";
                errCnt ++;
            }
            chk = (code & COMPLETED_WITH_ERRORS);
            if (chk > 0)
            {
                ret += "Completed With Errors:";
                errCnt++;
            }
            chk = (code & JOB_CANCELED_BY_USER);
            if (chk > 0)
            {
                ret += "Job Canceled By User";
            }
            chk = (code & JOB_CANCELED_BY_OPERATOR);
            if (chk > 0)
            {
                ret += "Job Canceled By Operator:";
                errCnt++;
            }
            chk = (code & ABORTED_BY_SYSTEM);
            if (chk > 0)
            {
                ret += "Aborted By System:";
                errCnt++;
            }
            return ret;

        }
        /// <summary>
        /// Polls until the device reports state "17", then judges the outcome from the state-reason
        /// table. Every state, including "" for a job not yet listed, uses up one of the 120 tries
        /// of 500 ms each, so a job that never reaches 17 fails after about 60 s plus walk time.
        /// </summary>
        public bool checkJobSuccess(String ipAddress, string jobId)
        {
            log.Debug("checkJobSuccess() 1 : ipAddress : " + ipAddress);
            log.Debug("checkJobSuccess() 2 : jobId : " + jobId);
            bool bFound = false, bRet = false;
            int loopCnt = 0;
            string currentRet;
            while (!bFound && (loopCnt < SCAN_CHECK_MAX))
            {
                log.Debug("checkJobSuccess() loop");
                currentRet = getJobCurrentState(ipAddress, jobId);
                switch (currentRet)
                {
                    case "3":
                    case "6":
                    case "7":
                    case "13":
                    case "14":
                        loopCnt++;
                        break;

                    default:
                        loopCnt++;
                        log.Debug("switch job current state: i++, i is :" + loopCnt);
                        break;
                }
                if (currentRet.CompareTo("17") == 0)
                {
                    bFound = true;
                    // bRet stays false on timeout, so the return value alone does not tell a
                    // timeout apart from a job that finished without success.
                    bRet = isJobSuccessful(ipAddress, jobId);
                }
                else
                {
                    Thread.Sleep(500);
                }
            }
            log.Debug("End Loop " + ((loopCnt >= SCAN_CHECK_MAX) ? "timeout " : "job completed"));
            return bRet;
        }
        private void readJobInfo(IList<Variable> list, string ipAddress, ObjectIdentifier oid, string communityStr)
        {
            log.Debug("readJobIds() ");
			// Walks with SNMP version 2 on UDP port 161 with a 5000 ms timeout and appends each
			// variable under oid to list. IPAddress.Parse throws a FormatException unless
			// ipAddress is a literal address, so host names cannot be passed.
			Manager.Walk(VersionCode.V2, new IPEndPoint(IPAddress.Parse(ipAddress), 161), new OctetString(communityStr), oid, list, 5000, WalkMode.WithinSubtree); 
		}
		
        /* 
         * in jobId format is 10.20.30.40
         **/
        public string getJobCurrentState(string ipAddress, string jobId)
        {
            string retValue = "";
            string jobIdConverted = convertID(jobId);
			List<Variable> jobList = new List<Variable>();
            
            readJobInfo(jobList, ipAddress, jobStateOID, community);
            // Every row is scanned without a break, so if several OIDs end with the encoded id the
            // last one wins. "" means no row matched, and checkJobSuccess counts that as one more
            // try.
            foreach(Variable var in jobList)
            {
                if (var.Id.ToString().EndsWith(jobIdConverted))
                {
                    log.Debug("isJobCompleted() : oid" + var.Id.ToString());
                    log.Debug("isJobCompleted() : value" + var.Data.ToString());
                    retValue = var.Data.ToString();
                }
            }
            return retValue;
        }
        /* 
         * in jobId format is 10.20.30.40
         **/
        public bool isJobSuccessful(string ipAddress, string jobId)
        {
            bool bRet = false;
            string jobIdConverted = convertID(jobId);
            List<Variable> jobList = new List<Variable>();
            // Only a matching row whose reason decodes to exactly "Successful" returns true. Any
            // other flag combination, or no matching row, returns false, and a non-numeric value
            // throws from getCompletedError.
            readJobInfo(jobList, ipAddress, jobStateReasonOID, community);

            foreach (Variable var in jobList)
            {
                if (var.Id.ToString().EndsWith(jobIdConverted))
                {
                    log.Debug("isJobSuccessful() oid : " + var.Id.ToString());
                    log.Debug("isJobSuccessful() value : " + var.Data.ToString());
                    if (getCompletedError(var.Data.ToString()).CompareTo("Successful") == 0)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }

    }
}
