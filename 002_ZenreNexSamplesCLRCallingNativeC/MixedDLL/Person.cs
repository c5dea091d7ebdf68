// Stands where a mixed C++/CLI assembly would, which Mono cannot load: ClrAssembly's Person under
// this namespace, reaching the NativeDLL C library through P/Invoke.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ZenreNex.Samples.CLRCallingNative.MixedDLL {
    public class Person : ZenreNex.Samples.NativeCallingCLR.ClrAssembly.Person, IDisposable {
        private const int RTLD_NOW = 2;

        public Person(string name, DateTime birthDate) : base(name, birthDate) {
        }

        public void Dispose() {
        }

        [DllImport("NativeDLL")]
        public static extern int fnNativeDLL();

        public static int CallCFunctionImplicit() {
            return fnNativeDLL();
        }

        /// <summary>
        /// Reads the C variable nNativeDLL out of the libNativeDLL.so that lies beside this assembly.
        /// </summary>
        public static int CallCVarImplicit() {
            string path = Path.Combine(Path.GetDirectoryName(typeof(Person).Assembly.Location), "libNativeDLL.so");
            IntPtr library = dlopen(path, RTLD_NOW);
            int value = Marshal.ReadInt32(dlsym(library, "nNativeDLL"));
            dlclose(library);
            return value;
        }

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlsym(IntPtr handle, string symbol);

        [DllImport("libdl.so.2")]
        private static extern int dlclose(IntPtr handle);
    }
}
