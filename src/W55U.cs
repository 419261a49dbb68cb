/*
 * Declares static entry points into the native W55UHidDriver.dll. Every method except W55UOpen
 * takes an int nCommID as its first argument, the same type W55UOpen returns. The buffer methods
 * pass raw byte pointers, so callers need an unsafe context and a fixed buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace Sound_Loader
{
    class W55U
    {
        [DllImport("W55UHidDriver.dll")]
        public static extern int W55UOpen(int nIndex);

        [DllImport("W55UHidDriver.dll")]
        public static extern int W55UClose(int nCommID);

        [DllImport("W55UHidDriver.dll")]
        unsafe public static extern bool W55USetFlashInfo(int nCommID, int nFlashType, uint dwFlashSize);

        /// <summary>
        /// lpbyBuff must cover at least dwBuffSize bytes and stay pinned for the whole call; the
        /// native side writes a count through pdwTraned, which also must point to valid memory.
        /// </summary>
        [DllImport("W55UHidDriver.dll")]
        unsafe public static extern bool W55URead(int nCommID, byte* lpbyBuff, uint dwBuffSize, uint dwStartAddr, uint* pdwTraned);

        [DllImport("W55UHidDriver.dll")]
        unsafe public static extern bool W55UProgram(int nCommID, byte* lpbyBuff, uint dwBuffSize, uint dwStartAddr, uint* pdwTraned);

        [DllImport("W55UHidDriver.dll")]
        public static extern bool W55UInitFlash(int nCommID);

        /// <summary>
        /// The BP0 and BP1 get and set calls take a pointer and a size but return no transferred
        /// count, unlike W55URead and W55UProgram.
        /// </summary>
        [DllImport("W55UHidDriver.dll")]
        unsafe public static extern bool W55UGetBP1(int nCommID, Byte* lpbyBuff, uint dwBuffSize);

        [DllImport("W55UHidDriver.dll")]
        unsafe public static extern bool W55USetBP1(int nCommID, Byte* lpbyBuff, uint dwBuffSize);

        [DllImport("W55UHidDriver.dll")]
        unsafe public static extern bool W55UGetBP0(int nCommID, Byte* lpbyBuff, uint dwBuffSize);

        [DllImport("W55UHidDriver.dll")]
        unsafe public static extern bool W55USetBP0(int nCommID, Byte* lpbyBuff, uint dwBuffSize);

        /// <summary>
        /// Erasing is given as a starting block and a block count, not as a byte address and length
        /// like W55URead and W55UProgram.
        /// </summary>
        [DllImport("W55UHidDriver.dll")]
        public static extern bool W55UEraseBlock(int nCommID, uint dwStartBlock, uint dwBlockCount);

        [DllImport("W55UHidDriver.dll")]
        unsafe public static extern bool W55UGetFlashInfo(int nCommID, Byte* lpbyBuff, uint dwBuffSize);
    }
}
