/*
 * Queries job state over SNMP from an agent on the local address, using job IDs that each give one
 * outcome: success, completion with warnings or errors, never completing, and unknown.
 */
using EvviFen;
using Xunit;

public class JobStatusTests
{
    /// <summary>
    /// An empty first argument and the community the agent accepts; the last test shows that a
    /// different community is an error.
    /// </summary>
    private readonly JobStatus device = new JobStatus("", "public");

    [Fact]
    public void SuccessfulJobSucceeds()
    {
        Assert.True(device.checkJobSuccess("127.0.0.1", "1001"));
    }

    [Fact]
    public void JobsCompletedWithWarningsOrErrorsFail()
    {
        Assert.Equal("17", device.getJobCurrentState("127.0.0.1", "1002"));
        Assert.False(device.checkJobSuccess("127.0.0.1", "1002"));
        Assert.False(device.checkJobSuccess("127.0.0.1", "1003"));
    }

    [Fact]
    public void JobThatNeverCompletesFailsOnceTheTriesAreUsedUp()
    {
        // Runs on a task so that a check retrying past two minutes fails the test instead of
        // hanging it.
        var check = System.Threading.Tasks.Task.Run(() => device.checkJobSuccess("127.0.0.1", "1004"));
        Assert.True(check.Wait(System.TimeSpan.FromSeconds(120)));
        Assert.False(check.Result);
    }

    [Fact]
    public void UnknownJobHasNoStateAndWrongCommunityIsAnError()
    {
        // An unknown job yields an empty state instead of throwing.
        Assert.Equal("", device.getJobCurrentState("127.0.0.1", "9999"));
        Assert.ThrowsAny<System.Exception>(() => new JobStatus("", "wrong").getJobCurrentState("127.0.0.1", "1001"));
    }
}
