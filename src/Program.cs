/*
 * Runs one command-line action picked by the first argument: the mp3, wav, ogg and wma commands
 * convert an audio file through MelodyConverter, and the rest drive a W55U device through its
 * handle. Device commands open device 0, share one pinned byte buffer with the binding call, close
 * the handle, then print the bytes moved or a hex dump before OK or Failed.
 */
using System;
using System.IO;
using static Sound_Loader.MelodyConverter;
using static Sound_Loader.W55U;

namespace Sound_Loader
{
    /// <summary>
    /// Command-line start: each command makes its binding calls and prints OK or Failed.
    /// </summary>
    static class Program
    {
        unsafe static int Main(string[] args)
        {
            string sCmd = args.Length > 0 ? args[0] : "";
            // This flag decides whether a device handle is opened and closed; conversion commands
            // never touch the device.
            bool bDevice = sCmd is "init" or "info" or "erase" or "program" or "read" or "bp0" or "bp1";
            if (!bDevice && sCmd is not ("mp3" or "wav" or "ogg" or "wma"))
            {
                Console.WriteLine("Commands: mp3 wav ogg wma init info erase program read bp0 bp1");
                return 1;
            }
            // Conversions get 0 as a placeholder handle, which no conversion call uses.
            int nCommID = bDevice ? W55UOpen(0) : 0;
            if (nCommID < 0)
            {
                Console.WriteLine("No W55U device");
                return 1;
            }
            // Buffer size depends on the command, e.g. "read out.bin 0 256" allocates 256 bytes,
            // while "bp1 0A0B" becomes two bytes.
            byte[] byBuff = sCmd == "program" ? File.ReadAllBytes(args[1]) : sCmd == "read" ? new byte[uint.Parse(args[3])]
                : args.Length > 1 && sCmd[0] == 'b' ? Convert.FromHexString(args[1]) : new byte[16];
            uint dwBuffSize = (uint)byBuff.Length, dwTraned = 0;
            bool bResult;
            // Pinning keeps the buffer at a fixed address while the native call writes through the
            // pointer.
            fixed (byte* lpbyBuff = byBuff)
                bResult = sCmd switch
                {
                    "mp3" => ConvertMP3ToMDMWithResample(args[1], args[2], args[3], uint.Parse(args[4])),
                    "wav" => CheckSupportWavFile(args[1]) && ConvertWAVToMDMWithResample(args[1], args[2], args[3], uint.Parse(args[4])),
                    "ogg" => ConvertOGGToMDMWithResample(args[1], args[2], args[3], uint.Parse(args[4])),
                    "wma" => ConvertWMAToMDMWithResample(args[1], args[2], args[3], uint.Parse(args[4])),
                    "init" => W55USetFlashInfo(nCommID, int.Parse(args[1]), uint.Parse(args[2])) && W55UInitFlash(nCommID),
                    "info" => W55UGetFlashInfo(nCommID, lpbyBuff, dwBuffSize),
                    "erase" => W55UEraseBlock(nCommID, uint.Parse(args[1]), uint.Parse(args[2])),
                    "program" => W55UProgram(nCommID, lpbyBuff, dwBuffSize, uint.Parse(args[2]), &dwTraned),
                    "read" => W55URead(nCommID, lpbyBuff, dwBuffSize, uint.Parse(args[2]), &dwTraned),
                    "bp0" => args.Length > 1 ? W55USetBP0(nCommID, lpbyBuff, dwBuffSize) : W55UGetBP0(nCommID, lpbyBuff, dwBuffSize),
                    _ => args.Length > 1 ? W55USetBP1(nCommID, lpbyBuff, dwBuffSize) : W55UGetBP1(nCommID, lpbyBuff, dwBuffSize)
                };
            // The handle is closed before any output, whether the call succeeded or not.
            if (bDevice)
                W55UClose(nCommID);
            // The byte count prints even after a failed transfer; a hex dump prints only on
            // success with no extra arguments.
            if (sCmd is "program" or "read")
                Console.WriteLine(dwTraned + " bytes transferred");
            else if (bResult && args.Length == 1)
                Console.WriteLine(BitConverter.ToString(byBuff));
            // On success the read bytes replace the contents of the file named in args[1].
            if (bResult && sCmd == "read")
                File.WriteAllBytes(args[1], byBuff);
            Console.WriteLine(bResult ? "OK" : "Failed");
            return bResult ? 0 : 1;
        }
    }
}
