/*
 * Fixed-layout registration record: the sequential ANSI layout and fixed ByValTStr sizes give each
 * string a set byte count, so the marshalled bytes keep a constant length and field order.
 */
using System.Runtime.InteropServices;

namespace Konverter.Core
{
    /// <summary>
    /// Registration data carried, marshalled to bytes, in registration and activation codes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct RegisztraciosAdat
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string UniqueHWID;

        /// <summary>
        /// ByValTStr keeps SizeConst - 1 characters plus a terminating null, so at most four
        /// characters of the year survive.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string Ev;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string CegNev;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
        public string Adoszam;

        public ProgramVerzio ProgramVersion;
    }
}
