/*
 * Runs one device's TCP session. It loads or creates a per-device directory and state record,
 * reads the fiscal number and journal records over the connection, and sends "FINAL". If any
 * records arrive, it saves them to an XML file named from their date range and highest receipt
 * number, then updates and saves the state record. The socket is closed and the instance is passed
 * to the form's RemCDev whether the session succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.IO;
using TcpServ;

namespace DevServerApp
{
	public class ConnectedDev
	{
		public string SerNum { get; set; }

		public const int BUF_SZ = 8192;
		public ConnState CState;
		Socket cSock;
		FormServ f;

		public string Cmd { get; set; }

		public DevInfo DInfo;
		public string Dir { get; set; } 

		public void HandleDevSession(TcpServerEventArgs e, FormServ f)
		{
			// Each instance serves a single session, so a second call throws.
			if (CState != null) throw new ApplicationException("CState != null");

			CState = e.ConnectionState;
			cSock = CState.ConnectionSock;
			this.f = f;

			using (FPTcp fp = new FPTcp(cSock))
			{
				try {
					init();

					string fiscNum = fp.GetFiscalNumber();
					int numEJ = fp.GetDailyReportInfo().NumEJ;
					// With stored KlenNum 3 and BonNumDownloadedTo 120, a device reporting 4 is
					// read from record 1, and one reporting 3 is read from 121.
					int lastBon = numEJ > DInfo.KlenNum ? 0 : DInfo.BonNumDownloadedTo;
					List<KlenRec> krl = fp.ReadKlen(lastBon +1, SerNum, fiscNum, numEJ);

					cSock.Send(fp.TextEncoding.GetBytes("FINAL " + FileRegistryHelpers.nl));

					if (krl.Count > 0)
					{
						int maxBN;
						string fName = xmlName(krl, out maxBN);
						string xmlPath = path(Dir, fName);
						FileRegistryHelpers.Serialize(xmlPath, krl.ToArray()); // XML

						DInfo.BonNumDownloadedTo = maxBN;
						DInfo.KlenNum = numEJ;
						DInfo.LastConnection = DateTime.Now;
						DInfo.LastFName = fName;
						saveDinfo();
					}

					log(SerNum + "-ОК", 'S');
				}
				catch (SocketException ex)
				{
					f.log("Грешка при комуникация:" + ex.Message, 'E');
				}
				catch (Exception ex) {
					f.log("Грешка:" + ex.Message, 'E');
				}
				finally { 
					// Close errors are swallowed so that RemCDev still runs.
					try { CState.Close(); } catch { }
					f.RemCDev(this); 
				}
			}
		}

		private void init()
		{
			// Check if XML
			Dir = path(FileRegistryHelpers.DataDir, SerNum);
			if (!Directory.Exists(Dir))
				Directory.CreateDirectory(Dir);

			string devXmlPath = path(Dir, SerNum + ".xml");
			// On first contact a zeroed record is saved, so the next session loads it.
			if (!File.Exists(devXmlPath))
			{
				DInfo = new DevInfo();
				DInfo.LastConnection = DateTime.Now;
				DInfo.KlenNum = 0;
				DInfo.BonNumDownloadedTo = 0;
				DInfo.LastFName = "";
				saveDinfo();
				return;
			}
				
			loadDinfo();
		}

		private string xmlName(List<KlenRec> krl, out int maxBN)
		{
			try
			{
				DateTime d1 = krl.Min(r => r.Date);
				DateTime d2 = krl.Max(r => r.Date);
				// BonNum is text, so a non-numeric value throws here and is rethrown with a
				// generic message.
				maxBN = krl.Max(r => int.Parse(r.BonNum));
				string dateF = "dd_MM_yy";
				return d1.ToString(dateF) + "__" + d2.ToString(dateF) + "__" + maxBN + ".xml";
			}
			catch (Exception) { throw new Exception("При определяне име на файл"); }
		}

		private void log(string t, char c)
		{
			f.log(t, c);
		}

		private string path(string s1, string s2)
		{
			return Path.Combine(s1, s2);
		}

		void saveDinfo()
		{
			FileRegistryHelpers.Serialize(path(Dir, SerNum + ".xml"), DInfo);
		}

		void loadDinfo()
		{
			DInfo = FileRegistryHelpers.Deserialize(path(Dir, SerNum + ".xml"), typeof(DevInfo)) as DevInfo;
		}
	}
}
