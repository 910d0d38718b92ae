/*
 * Checks that LogHelper.GetExceptionStackTrace writes each Exception.Data entry as "key: value",
 * whether the key is a string or an int.
 */
using System;
using Xunit;
using Zalvodor.Core;

namespace Zalvodor.Tests
{
    public class LoggingTests
    {
        [Fact]
        public void ExceptionDataIsLoggedWhateverTheKeyType()
        {
            var ex = new InvalidOperationException("failed");
            ex.Data["Service Request"] = "RequestData";
            ex.Data[42] = "answer";

            string logged = LogHelper.GetExceptionStackTrace(ex);

            Assert.Contains("Service Request: RequestData", logged);
            Assert.Contains("42: answer", logged);
        }
    }
}
