/*
 * Prints a greeting, then waits for one key press, which is not echoed, before exiting.
 */
namespace GalvoVel
{
    using System;
    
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
