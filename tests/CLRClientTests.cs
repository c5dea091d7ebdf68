/*
 * NUnit tests that drive MainForm without a user. SetUp gives each test a freshly shown form, and
 * the tests set inputs by control name, click buttons programmatically and read back the text the
 * form writes to its rich text box. TearDown disposes the form so no window outlives its test.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NUnit.Framework;
using ZenreNex.Samples.CLRCallingNative.CLRClient;

namespace ZenreNex.Samples.Tests {
    [TestFixture]
    public class CLRClientTests {
        private MainForm form;

        [SetUp]
        public void ShowForm() {
            this.form = new MainForm();
            this.form.Show();
        }

        [TearDown]
        public void CloseForm() {
            this.form.Dispose();
        }

        [Test]
        public void CreateAppendsThePerson() {
            DateTime birthDate = DateTime.Today.AddYears(-30);
            this.Find("txtName").Text = "Ada";
            ((DateTimePicker)this.Find("dateTimePicker")).Value = birthDate;
            string trace = this.Click("btnCreate");
            StringAssert.Contains("New person :", trace);
            StringAssert.Contains("Name :\tAda", trace);
            StringAssert.Contains("Birth :\t" + birthDate.ToShortDateString(), trace);
            StringAssert.Contains("Age :\t30", trace);
        }

        [Test]
        public void CallsShareTheNativeCounter() {
            // The indirect call must report equal numbers from the C function and the C variable,
            // and a later direct call must read one more, so both paths reach one native counter.
            Match indirect = Regex.Match(this.Click("btnIndirectCall"), @"C function returns :\t(\d+)\s+C variable value :\t(\d+)");
            Assert.IsTrue(indirect.Success);
            Assert.AreEqual(indirect.Groups[1].Value, indirect.Groups[2].Value);
            Match direct = Regex.Match(this.Click("btnDirectCall"), @"Direct C API call:\s+C variable value :\t(\d+)");
            Assert.IsTrue(direct.Success);
            Assert.AreEqual(int.Parse(indirect.Groups[1].Value) + 1, int.Parse(direct.Groups[1].Value));
        }

        private Control Find(string name) {
            // Searches child controls recursively and takes the first match, so an unknown name
            // throws instead of returning null.
            return this.form.Controls.Find(name, true)[0];
        }

        private string Click(string button) {
            ((Button)this.Find(button)).PerformClick();
            return this.Find("richTextBox").Text;
        }
    }
}
