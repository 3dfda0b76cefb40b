/*
 * Four unsigned 32-bit fields, A to D, laid out in declaration order.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
internal struct ABCDStruct
{
    public uint A;

    public uint B;

    public uint C;

    public uint D;
}
