/*
 * Exposes an instance method that returns the sum of two integers.
 */
namespace ZenreNex.Samples.NativeCallingCLR.ClrAssembly
{
    public class ClrCalc
    {
        public int Add(int a, int b)
        {
            return a + b;
        }
    }
}
