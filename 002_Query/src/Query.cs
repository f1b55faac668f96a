/*
 * Sends the first argument through Ag53230A; only for text containing "?" does it then read one
 * reply, print each comma-separated field on its own line, and send ReadErrors output to standard
 * error.
 */
using System;
using _53230A;

namespace Query
{
  class Query
  {
    static void Main(string[] args)
    {
      Ag53230A ag53230a = new Ag53230A();
      if (args.Length != 0) //if there are arguments, use them, if not, nothing
      {
        ag53230a.WriteString(args[0]);
        // The string is already written before this check, so a command without "?" is still sent
        // and only the reading is skipped.
        if (!args[0].Contains("?"))
        {
          Console.WriteLine("Not a query.");
          return;
        }
        
      }
      else
        return;

      string reply = ag53230a.ReadString();
      string[] parts = reply.Split(',');
      foreach (string response in parts)
        Console.WriteLine(response);

      string[] errors = ag53230a.ReadErrors();
      foreach (string error in errors)
        Console.Error.WriteLine(error);
    }
  }
}
