/*
 * Writes a line to the console in the given color, white by default, then restores the console's
 * default colors.
 */
using System;
namespace EX
{
    public static class ColorConsole
    {
        public static void writeLine(string str, ConsoleColor cc = ConsoleColor.White)
        {
            Console.ForegroundColor = cc;
            Console.WriteLine(str);
            Console.ResetColor();
        }
    }
}
