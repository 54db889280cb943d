/*
 * Runs the server form's message loop on the STA main thread.
 */
using System;
using System.Windows.Forms;

namespace DevServerApp {
  static class Program {
    [STAThread]
    static void Main() {
      Application.Run(new FormServ());
    }
  }
}
