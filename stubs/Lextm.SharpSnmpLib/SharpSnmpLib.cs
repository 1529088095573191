// Stand-in for the SharpSnmpLib package, which NuGet does not serve here: only the members that
// EvviFen.JobStatus calls. Manager.Walk does a real SNMP v2c walk by handing the protocol to
// net-snmp's snmpwalk (Debian package "snmp") and fills the list with what the agent answers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;

namespace Lextm.SharpSnmpLib
{
    public enum VersionCode { V2 = 1 }

    public enum WalkMode { WithinSubtree }

    public sealed class ObjectIdentifier
    {
        private readonly string dotted;

        public ObjectIdentifier(uint[] id) { dotted = string.Join(".", id); }

        public ObjectIdentifier(string id) { dotted = id.TrimStart('.'); }

        public override string ToString() { return dotted; }
    }

    public sealed class OctetString
    {
        private readonly string text;

        public OctetString(string text) { this.text = text; }

        public override string ToString() { return text; }
    }

    public sealed class Variable
    {
        public Variable(ObjectIdentifier id, OctetString data) { Id = id; Data = data; }

        public ObjectIdentifier Id { get; private set; }

        public OctetString Data { get; private set; }
    }

    public static class Manager
    {
        /// <summary>
        /// Walks the subtree below table and adds one Variable per returned OID to list; returns
        /// how many were added. Only v2c within the subtree is spoken, as JobStatus asks. No answer
        /// within timeout (ms) or an agent error throws.
        /// </summary>
        public static int Walk(VersionCode version, IPEndPoint endpoint, OctetString community, ObjectIdentifier table, IList<Variable> list, int timeout, WalkMode mode)
        {
            ProcessStartInfo psi = new ProcessStartInfo("snmpwalk", string.Format(
                "-v 2c -c {0} -t {1} -r 0 -On -Oq -Oe -Ot -CI {2}:{3} {4}",
                community, Math.Max(1, timeout / 1000), endpoint.Address, endpoint.Port, table));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception("SNMP walk of " + table + " at " + endpoint + " failed: " + error.Trim());
                int count = 0;
                foreach (string line in output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int space = line.IndexOf(' ');
                    if (space < 0)
                        continue;
                    list.Add(new Variable(new ObjectIdentifier(line.Substring(0, space)), new OctetString(line.Substring(space + 1).Trim().Trim('"'))));
                    count++;
                }
                return count;
            }
        }
    }
}
