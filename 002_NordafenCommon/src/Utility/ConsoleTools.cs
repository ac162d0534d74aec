/*
 * Writes text to the console in a chosen foreground color and then restores the previous color.
 * The Safe variants catch a failure while reading or setting the color and write the text
 * uncolored instead. The plain variants let that exception propagate.
 */
using System;

namespace Nordafen.Common.Utility
{
    public static class ConsoleTools
    {
        public static void ColorPrint(ConsoleColor col, string txt)
        {
            var originalCol = Console.ForegroundColor;
            Console.ForegroundColor = col;
            Console.Write(txt);
            Console.ForegroundColor = originalCol;
        }

        public static void ColorPrintSafe(ConsoleColor col, string txt)
        {
            ConsoleColor originalCol;

            // If reading the color succeeds but setting it throws, the color is unchanged, so the
            // text is written plainly with nothing to restore.
            try { originalCol = Console.ForegroundColor; Console.ForegroundColor = col; }
            catch { Console.Write(txt); return; }
            Console.Write(txt);
            Console.ForegroundColor = originalCol;
        }

        public static void ColorPrintLine(ConsoleColor col, string txt)
        {
            var originalCol = Console.ForegroundColor;
            Console.ForegroundColor = col;
            Console.WriteLine(txt);
            Console.ForegroundColor = originalCol;
        }

        public static void ColorPrintLineSafe(ConsoleColor col, string txt)
        {
            ConsoleColor originalCol;

            try { originalCol = Console.ForegroundColor; Console.ForegroundColor = col; }
            catch { Console.WriteLine(txt); return; }
            Console.WriteLine(txt);
            Console.ForegroundColor = originalCol;
        }
    }
}
