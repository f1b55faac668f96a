/*
 * Exchanges newline-terminated text lines over TCP port 5025 with the host named by AG53230A_HOST,
 * or with localhost when it is unset. Each query sent through WriteString needs exactly one
 * ReadString before the next query, or the replies get out of step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;

namespace _53230A
{
  // Speaks SCPI to the counter over its LAN socket, port 5025.
  public class Ag53230A
  {
    private StreamReader reader;
    private StreamWriter writer;
    private string config;

    public Ag53230A()
    {
      string host = Environment.GetEnvironmentVariable("AG53230A_HOST");
      NetworkStream stream = new TcpClient(host ?? "localhost", 5025).GetStream();
      reader = new StreamReader(stream);
      writer = new StreamWriter(stream);
      writer.NewLine = "\n";
      writer.AutoFlush = true;
    }

    public void WriteString(string command)
    {
      writer.WriteLine(command);
    }

    public string ReadString()
    {
      return reader.ReadLine();
    }

    public double[] GetReadings()
    {
      // The invariant culture keeps the decimal point fixed.
      return Array.ConvertAll(ReadString().Split(','), s => double.Parse(s, CultureInfo.InvariantCulture));
    }

    public string[] ReadErrors()
    {
      List<string> errors = new List<string>();
      WriteString("SYST:ERR?");
      // Stops at the first reply starting with +0, which is left out; each other reply is kept and
      // the query is sent again.
      for (string error; !(error = ReadString()).StartsWith("+0"); WriteString("SYST:ERR?"))
        errors.Add(error);
      return errors.ToArray();
    }

    // Keeps the counter's current setup; nothing is configured.
    public void LearnConfig()
    {
      WriteString("*LRN?");
      config = ReadString();
    }
  }
}
