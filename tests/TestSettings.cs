using System;
using System.Runtime.CompilerServices;
using Xunit;

// The serial and window tests share the serial stand-in and, under Mono, one WinForms thread: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace ObsaNex.Tests
{
    internal static class TestSettings
    {
        // Under Mono, WinForms posts every control's calls to the first thread that made one: the window tests'
        // message loop is started before any test makes a control.
        [ModuleInitializer]
        internal static void StartWindowThread() => RuntimeHelpers.RunClassConstructor(typeof(Windows.Win).TypeHandle);
    }
}
