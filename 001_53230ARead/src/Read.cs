/*
 * Repeatedly sends READ? to the counter and prints each batch of readings on one line, then
 * reports instrument errors.
 */
using System.Linq;

namespace _53230A_Read
{
    class Read
    {
        static void Main(string[] args)
        {
            _53230A.Ag53230A cntr = new _53230A.Ag53230A();

            cntr.LearnConfig();

            // -1 means read forever; a failed parse sets count to 0, so no reads happen.
            int count = -1;

            if (args.Length > 0)
                if (!int.TryParse(args[0], out count))
                    System.Console.Error.WriteLine("Warning! Unable to parse argument {0}", args[0]);

            // Post-decrement makes an argument of 3 run exactly three reads; other negative values
            // run none.
            while (count==-1 || count-- > 0)
            {
                cntr.WriteString("READ?");

                double[] values = cntr.GetReadings();
                int i = 0;
                foreach (double v in values)
                {
                    System.Console.Write("{0}{1}", v.ToString(), ++i < values.Count() ? ';' : ' ');

                }

                System.Console.WriteLine();
            }

            // Reached only when a count was given.
            string[] errors = cntr.ReadErrors();
            foreach (string e in errors)
                System.Console.Error.WriteLine(e);
        }
    }
}
