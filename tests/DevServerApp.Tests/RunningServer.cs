/*
 * Hosts FormServ on its own STA thread, as Program does, with a fresh data folder. Tests reach the
 * form's private controls by reflection and marshal each access through Form.Invoke. Parallel runs
 * are off because every instance uses port 12345 and the static DataDir.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DevServerApp {
  /// <summary>
  /// FormServ run as Program runs it, on its own UI thread, with Data in a new temporary folder.
  /// </summary>
  public class RunningServer : IDisposable {
    public FormServ Form;
    Thread ui;

    public RunningServer() {
      // Set before the form is created so each instance gets its own empty folder.
      FileRegistryHelpers.DataDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
      var loaded = new ManualResetEvent(false);
      ui = new Thread(() => {
        Form = new FormServ();
        Form.Load += (s, e) => loaded.Set();
        Application.Run(Form);
      });
      ui.SetApartmentState(ApartmentState.STA);
      ui.Start();
      // The constructor blocks until Load fires, for up to 20 seconds.
      Assert.True(loaded.WaitOne(20000));
    }

    T control<T>(string name) {
      // A renamed designer field makes GetField return null and this throw.
      return (T)typeof(FormServ).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
    }

    public string Log { get { return (string)Form.Invoke(new Func<string>(() => control<RichTextBox>("rtb").Text)); } }

    public void Click(string button) {
      Form.Invoke(new Action(() => control<ToolStripButton>(button).PerformClick()));
    }

    public bool PortEnabled { get { return (bool)Form.Invoke(new Func<bool>(() => control<ToolStripTextBox>("tsbPort").Enabled)); } }

    public static TcpClient Device(string serial) {
      var c = new TcpClient("127.0.0.1", 12345);
      // Byte count equals serial.Length only for ASCII serials.
      c.GetStream().Write(System.Text.Encoding.ASCII.GetBytes(serial), 0, serial.Length);
      return c;
    }

    public static void WaitFor(Func<bool> cond) {
      // Polls up to 200 times at 50 ms, about 10 seconds. It then checks once more so that a
      // timeout fails the test.
      for (int i = 0; i < 200 && !cond(); i++) Thread.Sleep(50);
      Assert.True(cond());
    }

    public void Dispose() {
      // Sessions must end before the form closes; the UI thread join then waits at most 10
      // seconds.
      WaitFor(() => Form.ConnDevs.Count == 0);
      Form.Invoke(new Action(Form.Close));
      ui.Join(10000);
    }
  }
}
