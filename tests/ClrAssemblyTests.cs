/*
 * NUnit tests for the ClrAssembly types, run both in-process and through the NativeClient
 * executable, which takes two integers, a name and a date as arguments. The in-process tests hold
 * Add to wrapping 32-bit addition and Age to whole years that go up only on the birthday. The
 * process tests compare NativeClient's standard output with what the managed Person reports, and
 * check its exit codes.
 */
using System;
using System.Diagnostics;
using NUnit.Framework;
using ZenreNex.Samples.NativeCallingCLR.ClrAssembly;

namespace ZenreNex.Samples.Tests
{
    [TestFixture]
    public class ClrAssemblyTests
    {
        [Test]
        public void AddSumsAndWrapsOnOverflow()
        {
            ClrCalc calc = new ClrCalc();
            Assert.AreEqual(5, calc.Add(2, 3));
            // int.MaxValue + 1 yields int.MinValue, so Add does not throw on overflow.
            Assert.AreEqual(int.MinValue, calc.Add(int.MaxValue, 1));
        }

        [Test]
        public void AgeIsOneLessUntilThisYearsBirthday()
        {
            DateTime thirtyYearsAgo = DateTime.Now.Date.AddYears(-30);
            // A birth date one month or one day later than thirty years ago today gives 29,
            // because this year's birthday has not yet come.
            Assert.AreEqual(29u, new Person("Later month", thirtyYearsAgo.AddMonths(1)).Age);
            Assert.AreEqual(29u, new Person("Later day", thirtyYearsAgo.AddDays(1)).Age);
            Assert.AreEqual(30u, new Person("Birthday", thirtyYearsAgo).Age);
        }

        [Test]
        public void NativeClientPrintsWhatTheClrComputes()
        {
            Person ada = new Person("Ada", new DateTime(1990, 6, 15));
            Process client = RunNativeClient("2147483647 1 Ada 1990-06-15");
            Assert.AreEqual(0, client.ExitCode);
            Assert.AreEqual("2147483647 + 1 = -2147483648\nAda: born " + ada.BirthDateStr + ", age " + ada.Age + "\n",
                            client.StandardOutput.ReadToEnd());
        }

        [Test]
        public void NativeClientRejectsBadArguments()
        {
            // Three arguments instead of four exit with 2, while an unparsable date exits with 1
            // and a FormatException on standard error.
            Assert.AreEqual(2, RunNativeClient("1 2 Ada").ExitCode);
            Process client = RunNativeClient("1 2 Ada notadate");
            Assert.AreEqual(1, client.ExitCode);
            StringAssert.Contains("FormatException", client.StandardError.ReadToEnd());
        }

        // Runs build/NativeClient, which make test starts the tests beside.
        private static Process RunNativeClient(string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("./NativeClient", arguments);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            Process client = Process.Start(start);
            client.WaitForExit();
            return client;
        }
    }
}
