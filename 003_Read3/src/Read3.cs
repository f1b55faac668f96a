/*
 * Sends READ? to the counter and prints each reply with commas replaced by semicolons, either as
 * many times as the first argument says or forever.
 */
using System;
using _53230A;

namespace Read3
{
     class Read3
    {
        static void Main(string[] args)
        {
            Ag53230A Counter = new Ag53230A();
            int n = -1;


            if (args.Length > 0)
                if (!Int32.TryParse(args[0], out n))
                    Console.Error.WriteLine("Error! Argument {0} not a parseable integer.", args[0]);

            // With no argument, n stays -1 and the loop never ends. A failed parse sets n to 0, so
            // nothing is read. Any other negative number also reads nothing.
            while ((n == -1) || ((n--) > 0))
            {
                Counter.WriteString("READ?");
                string response = Counter.ReadString().TrimEnd();
                response = response.Replace(',', ';');
                Console.WriteLine(response);
            }

        }
    }
}
