using System.Collections.Generic;

// The configuration checker contract: the troubleshoot provider's runner loads a checker plug-in by path and
// calls it through these members by name.
namespace Config
{
    /// <summary>
    /// HealthOk and Unhealthy share the values of Success and Error, so they compare equal to them.
    /// </summary>
    public enum ResultCode
    {
        Info,
        Success,
        Error,
        Unknown,
        HealthOk = Success,
        Unhealthy = Error,
    }

    public class TestInfo
    {
        public string Name;
        public string Suite;
        /// <summary>
        /// Across all tests from one GetTestsInfo call these values sum to 100.
        /// </summary>
        public int PercentOfTotalTime;
    }

    public class TestResult
    {
        public string Message;
        public ResultCode Code;
    }

    public interface IChecker
    {
        List<TestInfo> GetTestsInfo();

        TestResult RunTest(string testName);
    }
}
