using System;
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
            Assert.AreEqual(int.MinValue, calc.Add(int.MaxValue, 1));
        }

        [Test]
        public void AgeIsOneLessUntilThisYearsBirthday()
        {
            DateTime thirtyYearsAgo = DateTime.Now.Date.AddYears(-30);
            Assert.AreEqual(29u, new Person("Later month", thirtyYearsAgo.AddMonths(1)).Age);
            Assert.AreEqual(29u, new Person("Later day", thirtyYearsAgo.AddDays(1)).Age);
            Assert.AreEqual(30u, new Person("Birthday", thirtyYearsAgo).Age);
        }
    }
}
