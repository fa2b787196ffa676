// Stand-in for the FSUIPC client library, which no registry serves, and for the flight simulator
// behind it. The simulator is a plain text file of "address=value" lines (decimal addresses),
// named by the environment variable FSUIPC_STANDIN; an address the file leaves out reads as zero.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FSUIPC
{
    public class FSUIPCException : Exception
    {
	    public FSUIPCException(string message) : base(message)
	    {
	    }
    }

    internal interface IOffset
    {
	    void Read(Dictionary<int, string> values);
    }

    public class Offset<T> : IOffset
    {
	    private readonly int address;

	    public Offset(int address)
	    {
		    this.address = address;
		    FSUIPCConnection.Join(this);
	    }

	    public Offset(int address, int length) : this(address)
	    {
	    }

	    public T Value { get; set; }

	    void IOffset.Read(Dictionary<int, string> values)
	    {
		    string text;
		    Value = values.TryGetValue(address, out text)
			    ? (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture)
			    : default(T);
	    }
    }

    public static class FSUIPCConnection
    {
	    private static readonly List<IOffset> defaultGroup = new List<IOffset>();
	    private static string simulator;

	    internal static void Join(IOffset offset)
	    {
		    lock (defaultGroup) defaultGroup.Add(offset);
	    }

	    public static void Open()
	    {
		    simulator = Environment.GetEnvironmentVariable("FSUIPC_STANDIN");
		    if (simulator == null || !File.Exists(simulator))
		    {
			    simulator = null;
			    throw new FSUIPCException("No flight simulator is running (FSUIPC_STANDIN names no file).");
		    }
	    }

	    public static void Process()
	    {
		    if (simulator == null || !File.Exists(simulator))
			    throw new FSUIPCException("The link to the flight simulator is lost.");
		    Dictionary<int, string> values = new Dictionary<int, string>();
		    foreach (string line in File.ReadAllLines(simulator))
		    {
			    string[] pair = line.Split('=');
			    if (pair.Length == 2) values[int.Parse(pair[0])] = pair[1].Trim();
		    }
		    lock (defaultGroup) defaultGroup.ForEach(offset => offset.Read(values));
	    }

	    public static void Close()
	    {
		    simulator = null;
	    }
    }
}
