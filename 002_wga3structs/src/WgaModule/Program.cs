/*
 * Console entry point that prints a greeting and waits for one key press.
 */
using System;

namespace WgaModule
{
    class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("Hello World!");
            Console.Write("Press any key to continue . . . ");
            Console.ReadKey(true);
        }
    }
}
