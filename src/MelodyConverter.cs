/*
 * Declares static entry points into the native MelodyConverter.dll so managed code can call it.
 * Each method takes its file paths as strings and returns a bool. The four convert methods share
 * one argument order: source path, MDM path, RBF path, then a sample rate.
 */
using System;
using System.Runtime.InteropServices;

namespace Sound_Loader
{
    class MelodyConverter
    {
        /// <summary>
        /// LPStr marshals each path as a null-terminated ANSI string, so characters outside the
        /// current code page are not kept.
        /// </summary>
        [DllImport("MelodyConverter.dll")]
        public static extern bool CheckSupportWavFile([MarshalAs(UnmanagedType.LPStr)]string lpszWAVFile);

        /// <summary>
        /// The bool return is marshalled as a 4-byte Win32 BOOL, so any nonzero native result
        /// arrives as true.
        /// </summary>
        [DllImport("MelodyConverter.dll")]
        public static extern bool ConvertMP3ToMDMWithResample([MarshalAs(UnmanagedType.LPStr)]string lpszMP3File, [MarshalAs(UnmanagedType.LPStr)]string lpszMDMFile, [MarshalAs(UnmanagedType.LPStr)]string lpszRBFFile, UInt32 dwSampleRate);

        [DllImport("MelodyConverter.dll")]
        public static extern bool ConvertWAVToMDMWithResample([MarshalAs(UnmanagedType.LPStr)]string lpszWAVFile, [MarshalAs(UnmanagedType.LPStr)]string lpszMDMFile, [MarshalAs(UnmanagedType.LPStr)]string lpszRBFFile, UInt32 dwSampleRate);

        [DllImport("MelodyConverter.dll")]
        public static extern bool ConvertOGGToMDMWithResample([MarshalAs(UnmanagedType.LPStr)]string lpszOGGFile, [MarshalAs(UnmanagedType.LPStr)]string lpszMDMFile, [MarshalAs(UnmanagedType.LPStr)]string lpszRBFFile, UInt32 dwSampleRate);

        [DllImport("MelodyConverter.dll")]
        public static extern bool ConvertWMAToMDMWithResample([MarshalAs(UnmanagedType.LPStr)]string lpszWMAFile, [MarshalAs(UnmanagedType.LPStr)]string lpszMDMFile, [MarshalAs(UnmanagedType.LPStr)]string lpszRBFFile, UInt32 dwSampleRate);
    }
}
