// Stand-in for the 53230A counter, which these machines lack: it answers a few SCPI commands
// on 127.0.0.1:5025 so that the programs can run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Counter
{
  /// <summary>
  /// Serves one loopback client at a time on port 5025 with fixed or random replies; other
  /// commands, even valid ones such as CONF, only queue an error.
  /// </summary>
  class Counter
  {
    static void Main()
    {
      Queue<string> errors = new Queue<string>();
      Random random = new Random();
      TcpListener listener = new TcpListener(IPAddress.Loopback, 5025);
      listener.Start();
      while (true)
        using (TcpClient client = listener.AcceptTcpClient())
          try
          {
            StreamReader reader = new StreamReader(client.GetStream());
            StreamWriter writer = new StreamWriter(client.GetStream());
            writer.NewLine = "\n";
            writer.AutoFlush = true;
            for (string line; (line = reader.ReadLine()) != null; )
            {
              string command = line.Trim().ToUpperInvariant();
              if (command == "*IDN?")
                writer.WriteLine("Stand-in,53230A stand-in,0,0");
              else if (command == "*LRN?")
                writer.WriteLine(":CONF:FREQ 1E7;:SAMP:COUN 3");
              else if (command == "READ?")
              {
                string[] readings = new string[3];
                for (int i = 0; i < 3; i++)
                  readings[i] = (1E7 + random.NextDouble() - 0.5).ToString("E14", CultureInfo.InvariantCulture);
                writer.WriteLine(string.Join(",", readings));
              }
              else if (command == "SYST:ERR?")
                writer.WriteLine(errors.Count > 0 ? errors.Dequeue() : "+0,\"No error\"");
              else if (command != "")
                errors.Enqueue("-113,\"Undefined header\"");
            }
          }
          catch (IOException)
          {
          }
    }
  }
}
