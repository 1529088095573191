/*
 * Checks that XRXWebservicesMain.init sets InitDone and installs a process-wide certificate
 * validation callback that accepts a server certificate only when no SSL policy errors are
 * reported.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using XRXNetWebservices;
using Xunit;

public class WebservicesTests
{
    [Fact]
    public void InitInstallsCheckThatAcceptsOnlyCertificatesWithoutErrors()
    {
        XRXWebservicesMain.init();

        Assert.True(XRXWebservicesMain.InitDone);
        var check = ServicePointManager.ServerCertificateValidationCallback;
        // Sender, certificate and chain are null, so the outcome rests on the policy-error flags
        // alone.
        Assert.True(check(null, null, null, SslPolicyErrors.None));
        Assert.False(check(null, null, null, SslPolicyErrors.RemoteCertificateNameMismatch));
        Assert.False(check(null, null, null, SslPolicyErrors.RemoteCertificateChainErrors));
    }
}
