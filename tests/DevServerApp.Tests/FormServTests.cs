/*
 * Checks the server form's toolbar and connection handling through RunningServer. Starting logs a
 * message, listens on port 12345 and stores the data folder in the registry. Stopping closes the
 * listener. Only serials starting with ZK are listed, and a repeated serial ends the earlier
 * session.
 */
using System.Net.Sockets;
using Microsoft.Win32;
using Xunit;

namespace DevServerApp {
  public class FormServTests {
    [Fact]
    public void Start_ListensOnThePortAndKeepsTheDataFolder() {
      using (var s = new RunningServer()) {
        Assert.Contains("Стартиран", s.Log);
        // The port box is locked while listening and unlocked after Stop.
        Assert.False(s.PortEnabled);
        using (var c = new TcpClient("127.0.0.1", 12345)) Assert.True(c.Connected);
        Assert.Equal(FileRegistryHelpers.DataDir,
          FileRegistryHelpers.ReadRegistry(Registry.CurrentUser, @"SOFTWARE\Normevio\FubServ", "data_path"));
      }
    }

    [Fact]
    public void Stop_ClosesTheListenerAndStartOpensItAgain() {
      using (var s = new RunningServer()) {
        s.Click("tsbStop");
        Assert.Contains("Спрян", s.Log);
        Assert.True(s.PortEnabled);
        Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 12345));
        s.Click("tsButStart");
        using (var c = new TcpClient("127.0.0.1", 12345)) Assert.True(c.Connected);
      }
    }

    [Fact]
    public void Connect_ListsAZkDeviceWhileItsSessionRunsAndDropsOthers() {
      using (var s = new RunningServer()) {
        // Read returning 0 means the server closed this non-ZK connection without listing it.
        using (var other = RunningServer.Device("AB123456"))
          Assert.Equal(0, other.GetStream().Read(new byte[16], 0, 16));

        var first = RunningServer.Device("ZK000001");
        RunningServer.WaitFor(() => s.Form.ConnDevs.Count == 1);
        Assert.Contains("ФУ: ZK000001", s.Log);
        Assert.DoesNotContain("AB123456", s.Log);

        // a second connection with the same serial number closes the first
        using (var second = RunningServer.Device("ZK000001")) {
          first.GetStream().ReadTimeout = 5000;
          // The first read takes the FISCNUM request. The next read returning 0 shows that the
          // second connection closed this one.
          first.GetStream().Read(new byte[64], 0, 64); // FISCNUM
          Assert.Equal(0, first.GetStream().Read(new byte[64], 0, 64));
          RunningServer.WaitFor(() => s.Form.ConnDevs.Count == 1);
        }
        // Closed before Dispose, which waits until no device is connected.
        first.Close();
      }
    }
  }
}
