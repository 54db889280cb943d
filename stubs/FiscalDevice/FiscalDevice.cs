// Stand-in for a fiscal device, hardware that these machines lack: it connects to the server,
// sends its serial number and answers FISCNUM, DAILYINFO and KLEN <n> from a journal file
// (UTF-8, one receipt line each; receipt n is line n) until FINAL or until the server closes.
// Usage: FiscalDevice <host> <port> <serial> <fiscal number> <journal number> <journal file>
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace DevServerApp
{
	public static class FiscalDevice
	{
		public static void Main(string[] args)
		{
			string[] journal = File.ReadAllLines(args[5], Encoding.UTF8);
			Encoding enc = Encoding.GetEncoding(1251);
			using (var client = new TcpClient(args[0], int.Parse(args[1])))
			{
				var stream = client.GetStream();
				var reader = new StreamReader(stream, enc);
				var writer = new StreamWriter(stream, enc) { NewLine = "\r\n", AutoFlush = true };
				writer.WriteLine(args[2]);
				string req;
				while ((req = reader.ReadLine()) != null)
				{
					Console.WriteLine(req);
					if (req.StartsWith("FINAL")) break;
					if (req == "FISCNUM") writer.WriteLine(args[3]);
					else if (req == "DAILYINFO") writer.WriteLine(args[4]);
					else if (req.StartsWith("KLEN "))
					{
						for (int n = int.Parse(req.Substring(5)); n <= journal.Length; n++)
							writer.WriteLine(journal[n - 1]);
						writer.WriteLine("END");
					}
				}
			}
		}
	}
}
