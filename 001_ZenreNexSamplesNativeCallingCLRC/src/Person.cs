/*
 * Holds a name and a birth date, and derives from them an age in whole years read against the
 * local clock, plus a short date string in the current culture's format.
 */
using System;

namespace ZenreNex.Samples.NativeCallingCLR.ClrAssembly
{
    public class Person
    {
        private string _name;
        private DateTime _birthDate;

        public Person(string name, DateTime birthDate)
        {
            _name = name;
            _birthDate = birthDate;
        }

        public uint Age
        {
            get
            {
                DateTime now = DateTime.Now;
                int age = now.Year - _birthDate.Year;
                // Takes one year off when this year's birthday is still ahead, e.g. born in
                // December, asked in June.
                if ((_birthDate.Month > now.Month) ||
                   ((_birthDate.Month == now.Month) && (_birthDate.Day > now.Day)))
                {
                    age--;
                }
                return (uint)age;
            }
        }

        public String BirthDateStr
        {
            get { return _birthDate.ToShortDateString(); }
        }

        public DateTime BirthDate
        {
            get { return _birthDate; }
        }
    }
}
