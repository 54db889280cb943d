using System;
using System.Windows.Forms;

namespace DevServerApp {
  static class Ext {
    /// <summary>
    /// Runs a on the thread that owns c.
    /// </summary>
    public static void call(Control c, Action a) {
      if (c.InvokeRequired) c.Invoke(a);
      else a();
    }
  }
}
