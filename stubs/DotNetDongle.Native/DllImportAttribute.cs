// Placeholder for native import records: the decompiler wrote 001's calls into the native half of the
// image as [DllImport("", EntryPoint = "")], which the real attribute refuses. This global-namespace
// attribute takes its place for Module1.cs (global namespace too), so those lines compile as they
// stand; the methods stay body-less declarations. It also covers Module1's three MSVCR80.dll imports.

using System;
using System.Runtime.InteropServices;

[AttributeUsage(AttributeTargets.Method)]
internal sealed class DllImportAttribute : Attribute
{
    public DllImportAttribute(string dllName)
    {
    }

    public string EntryPoint;
    public bool SetLastError;
    public CallingConvention CallingConvention;
}
