using System.IO;
using System.Linq;
using Xunit;

namespace DevServerApp {
  public class DownloadTests {
    static string dir { get { return Path.Combine(FileRegistryHelpers.DataDir, "ZK000001"); } }

    // Plays device ZK000001 with receipts from..to of journal ej (receipt n dated n.03.24), then
    // waits until the server has ended the session.
    static void device(RunningServer s, int ej, int from, int to, string firstBonNum = null) {
      // Fields follow the order ReadKlen splits. firstBonNum replaces only the first receipt's
      // number; the error test uses it to give receipt 4 the number "X".
      var lines = Enumerable.Range(from, to - from + 1).Select(n =>
        (n == from && firstBonNum != null ? firstBonNum : n.ToString()) +
        ";A;" + n.ToString("00") + ".03.24 10:00:00;1;1.50;0.20;0.00;T" + n + ";София;Пловдив;D" + n);
      var journal = Path.GetTempFileName();
      File.WriteAllLines(journal, Enumerable.Repeat("", from - 1).Concat(lines));
      // Runs the device on this thread. It returns when the server sends FINAL or closes the
      // connection.
      FiscalDevice.Main(new[] { "127.0.0.1", "12345", "ZK000001", "FM1234", ej.ToString(), journal });
      // Waiting for the connected list to empty means the saved files are read only after the
      // session has ended.
      RunningServer.WaitFor(() => s.Form.ConnDevs.Count == 0);
    }

    static KlenRec[] receipts(string file) {
      return (KlenRec[])FileRegistryHelpers.Deserialize(Path.Combine(dir, file), typeof(KlenRec[]));
    }

    static DevInfo info() {
      return (DevInfo)FileRegistryHelpers.Deserialize(Path.Combine(dir, "ZK000001.xml"), typeof(DevInfo));
    }

    [Fact]
    public void Download_KeepsTheReceiptsAndThePosition() {
      using (var s = new RunningServer()) {
        device(s, 1, 1, 3);
        // The expected name is the first date, the last date and the last receipt number:
        // 01.03.24, 03.03.24 and 3.
        var krl = receipts("01_03_24__03_03_24__3.xml");
        Assert.Equal(new[] { "1", "2", "3" }, krl.Select(r => r.BonNum));
        Assert.Equal(new[] { 1, 2, 3 }, krl.Select(r => r.ID));
        var r1 = krl[0];
        Assert.Equal("ZK000001|FM1234|1|A|1.50|0.20|София|Пловдив|D1", string.Join("|",
          r1.SnNum, r1.FPNum, r1.KlenNum, r1.Mark, r1.Sum, r1.Discount, r1.StartStation, r1.EndStation, r1.DocNum));
        var d = info();
        Assert.Equal(1, d.KlenNum);
        Assert.Equal(3, d.BonNumDownloadedTo);
        Assert.Equal("01_03_24__03_03_24__3.xml", d.LastFName);
        Assert.Contains("ZK000001-ОК", s.Log);
      }
    }

    [Fact]
    public void Resume_FetchesOnlyNewReceiptsAndWritesNothingWhenThereAreNone() {
      using (var s = new RunningServer()) {
        device(s, 1, 1, 3);
        // The same journal 1 now holds receipts 1 to 5. Only 4 and 5 are expected in the new file,
        // after the saved position of 3.
        device(s, 1, 1, 5);
        Assert.Equal(new[] { "4", "5" }, receipts("04_03_24__05_03_24__5.xml").Select(r => r.BonNum));
        Assert.Equal(5, info().BonNumDownloadedTo);

        var before = File.ReadAllText(Path.Combine(dir, "ZK000001.xml"));
        device(s, 1, 1, 5);
        // The third session has nothing new: two receipt files plus ZK000001.xml, with the info
        // file unchanged.
        Assert.Equal(3, Directory.GetFiles(dir).Length);
        Assert.Equal(before, File.ReadAllText(Path.Combine(dir, "ZK000001.xml")));
      }
    }

    [Fact]
    public void NewJournal_StartsAgainFromTheFirstReceipt() {
      using (var s = new RunningServer()) {
        device(s, 1, 1, 3);
        // Journal 2 restarts at receipt 1 even though the saved position was 3.
        device(s, 2, 1, 2);
        Assert.Equal(new[] { "1", "2" }, receipts("01_03_24__02_03_24__2.xml").Select(r => r.BonNum));
        Assert.Equal(2, info().KlenNum);
        Assert.Equal(2, info().BonNumDownloadedTo);
      }
    }

    [Fact]
    public void Errors_AreLoggedAndKeepTheOldPosition() {
      using (var s = new RunningServer()) {
        device(s, 1, 1, 3);
        device(s, 1, 4, 5, "X");
        Assert.Contains("Грешка:При определяне име на файл", s.Log);
        Assert.Equal(3, info().BonNumDownloadedTo);

        // Sends only a serial, then drops the connection mid-session.
        RunningServer.Device("ZK000001").Close();
        RunningServer.WaitFor(() => s.Log.Contains("Грешка при комуникация"));
      }
    }
  }
}
