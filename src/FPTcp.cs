using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Sockets;
using System.Text;

namespace DevServerApp
{
	/// <summary>
	/// Talks to a fiscal device over its socket: text lines in Windows-1251 both ways.
	/// </summary>
	public class FPTcp : IDisposable
	{
		Socket sock;
		List<byte> buf = new List<byte>();

		public Encoding TextEncoding { get; private set; }

		public FPTcp(Socket sock)
		{
			this.sock = sock;
			TextEncoding = Encoding.GetEncoding(1251);
		}

		public string GetFiscalNumber()
		{
			return request("FISCNUM");
		}

		public DailyReportInfo GetDailyReportInfo()
		{
			return new DailyReportInfo() { NumEJ = int.Parse(request("DAILYINFO")) };
		}

		/// <summary>
		/// Receipts of the current journal from firstBon on; BonNum stays text as the device sends it.
		/// </summary>
		public List<KlenRec> ReadKlen(int firstBon, string serNum, string fiscNum, int numEJ)
		{
			var krl = new List<KlenRec>();
			var ci = CultureInfo.InvariantCulture;
			for (string line = request("KLEN " + firstBon); line != "END"; line = readLine())
			{
				string[] f = line.Split(';');
				krl.Add(new KlenRec() {
					ID = krl.Count + 1, SnNum = serNum, FPNum = fiscNum, KlenNum = numEJ.ToString(),
					BonNum = f[0], Mark = f[1][0], Date = DateTime.ParseExact(f[2], "dd.MM.yy HH:mm:ss", ci),
					RepZNum = f[3], Sum = decimal.Parse(f[4], ci), Discount = decimal.Parse(f[5], ci),
					Extra = decimal.Parse(f[6], ci), TicketNum = f[7], StartStation = f[8], EndStation = f[9], DocNum = f[10]
				});
			}
			return krl;
		}

		string request(string cmd)
		{
			sock.Send(TextEncoding.GetBytes(cmd + FileRegistryHelpers.nl));
			return readLine();
		}

		string readLine()
		{
			int i;
			var chunk = new byte[1024];
			while ((i = buf.IndexOf((byte)'\n')) < 0)
			{
				int n = sock.Receive(chunk);
				if (n == 0) throw new SocketException((int)SocketError.ConnectionReset);
				buf.AddRange(new ArraySegment<byte>(chunk, 0, n));
			}
			string line = TextEncoding.GetString(buf.ToArray(), 0, i).TrimEnd('\r');
			buf.RemoveRange(0, i + 1);
			return line;
		}

		// The socket belongs to the session's ConnState, which closes it.
		public void Dispose()
		{
			buf.Clear();
		}
	}

	public class DailyReportInfo
	{
		public int NumEJ { get; set; }
	}
}
