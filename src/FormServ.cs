/*
 * Runs a TCP server window that accepts device connections on a user-chosen port, identifies each
 * device by a serial read from its first message, lists connected devices in a grid and logs
 * traffic in three colored text boxes. start() builds a TcpServer and hooks its Connected and
 * exception events. OnConnected reads the serial, replaces any earlier connection with the same
 * serial, adds the device and hands the session to the device object. ConnDevs is shared with
 * connDevBS, so adding or removing through the binding source changes the list that stop() and
 * FormClosing check. The window can minimize to a tray icon whose menu starts, stops, restores or
 * exits.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using TcpServ;

namespace DevServerApp {
    public partial class FormServ : Form {
        /// <summary>
        /// Read by Form_SizeChanged; the constructor sets it to true, so minimizing hides the
        /// window into the tray unless a caller turns it off.
        /// </summary>
        public bool ShowInSystemTray { get; set; }
        NotifyIcon notifyIcon1 = new NotifyIcon();
        private Icon WorkingIcon;
        private Icon NotWorkingIcon;
        /// <summary>
        /// Called from the constructor; wires size changes and the tray menu, and starts the window
        /// and tray icons on the not-working image until start() succeeds.
        /// </summary>
        private void InitMinimize() {
            this.SizeChanged += new System.EventHandler(this.Form_SizeChanged);
            ToolStripMenuItem iStart = new ToolStripMenuItem("Старт");
            iStart.Click += new System.EventHandler(this.tsmiStart_Click);
            ToolStripMenuItem iStop = new ToolStripMenuItem("Стоп");
            iStop.Click += new System.EventHandler(this.tsmiStop_Click);
            ToolStripMenuItem iRestore = new ToolStripMenuItem("Отвори");
            iRestore.Click += new System.EventHandler(this.tsmiRestore_Click);
            ToolStripMenuItem iExit = new ToolStripMenuItem("Изход");
            iExit.Click += new System.EventHandler(this.tsmiExit_Click);
            ContextMenuStrip contextMenuStrip1 = new ContextMenuStrip();
            contextMenuStrip1.Items.AddRange(new ToolStripItem[] { iStart, iStop, iRestore, iExit });
            notifyIcon1.ContextMenuStrip = contextMenuStrip1;
            notifyIcon1.MouseClick += new MouseEventHandler(this.notifyIcon1_MouseClick);
            this.Icon = Properties.Resources.server_forbidden1;
            this.WorkingIcon = Properties.Resources.server_ok1;
            this.notifyIcon1.Icon = Properties.Resources.server_forbidden1;
            this.NotWorkingIcon = Properties.Resources.server_forbidden1;
        }
        private void tsmiStart_Click(Object sender, EventArgs e) {
            start();
        }
        private void tsmiStop_Click(Object sender, EventArgs e) {
            stop();
        }
        private void tsmiRestore_Click(Object sender, EventArgs e) {
            // Show comes first because Form_SizeChanged hid the form when it was minimized to the
            // tray.
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }
        private void tsmiExit_Click(Object sender, EventArgs e) {
            // Application.Exit raises FormClosing, so the exit is cancelled while any device is
            // still connected.
            Application.Exit();
        }
        private void notifyIcon1_MouseClick(Object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
        }
        private void Form_SizeChanged(object sender, EventArgs e) {
            if (this.WindowState == FormWindowState.Minimized) {
                if (this.ShowInSystemTray) {
                    this.Hide();
                    notifyIcon1.Visible = true;
                    notifyIcon1.BalloonTipText = "Fubus Server";
                    notifyIcon1.ShowBalloonTip(3);
                } else {
                    notifyIcon1.Visible = false;
                }
            } else {
                // Any state other than minimized hides the tray icon, so it is visible only while
                // the form is hidden in the tray.
                notifyIcon1.Visible = false;
            }
        }

        /// <summary>
        /// The binding source wraps this same list, so connDevBS.Add and Remove in AddCDev and
        /// RemCDev change it, and its Count decides whether stop() asks for confirmation and
        /// whether closing is allowed.
        /// </summary>
        public List<ConnectedDev> ConnDevs = new List<ConnectedDev>();


        #region aux
        string nl = Environment.NewLine;
        ConnectedDev CurrConnDev { get { return connDevBS.Current as ConnectedDev; } }

        #endregion aux
        #region asmbls
        /// <summary>
        /// Maps a simple assembly name to assembly bytes held in the resources, so TcpServ can be
        /// loaded from there when the runtime cannot find it on disk.
        /// </summary>
        Dictionary<string, byte[]> nameAsblBytes = new Dictionary<string, byte[]>(){
            {"TcpServ", Properties.Resources.TcpServ},
        };
        public FormServ() {
            InitializeComponent();
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolveEventHandler;
            var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            this.Text += " "+version.Major+"."+version.Build +"."+ version.Revision;
            ShowInSystemTray = true;
            InitMinimize();
            connDevDataGridView.DataSource = connDevBS;
            connDevBS.DataSource = ConnDevs;
        }

        Assembly AssemblyResolveEventHandler(object sender, ResolveEventArgs args) {
            // A full name such as "TcpServ, Version=..., Culture=neutral" reduces to "TcpServ";
            // names not in the map return null, so the runtime reports its usual load failure.
            var asmblName = args.Name.Split(new char[] { ',' })[0];
            return
                (nameAsblBytes.ContainsKey(asmblName)) ?
                Assembly.Load(nameAsblBytes[asmblName]) : null;
        }

        #endregion asmbls
        #region MessageBox
        public static void Info(string msg) {
            System.Windows.Forms.MessageBox.Show(msg, "Информация", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static void Err(string msg) {
            System.Windows.Forms.MessageBox.Show(msg, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void Warn(string msg) {
            System.Windows.Forms.MessageBox.Show(msg, "Предупреждение", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion MessageBox
        //events
        private void Form1_Load(object sender, EventArgs e) {
            // Probes that the data folder exists and is writable by creating and deleting a small
            // temp file; any failure stops loading before the server starts.
            try {
                if (!System.IO.Directory.Exists(FileRegistryHelpers.DataDir))
                    System.IO.Directory.CreateDirectory(FileRegistryHelpers.DataDir);
                var fn = System.IO.Path.Combine(FileRegistryHelpers.DataDir, "temp.xml");
                System.IO.File.WriteAllBytes(fn, System.Text.Encoding.Default.GetBytes("a"));
                System.IO.File.Delete(fn);
            } catch (Exception ex) {
                try {
                    // When not elevated and the user agrees, relaunches the same executable with
                    // the RunAs verb and exits this instance if a process was returned; either way
                    // this instance does not start the server.
                    if (!new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator)
                        && MessageBox.Show("Нужни са администраторски права. Да бъде ли рестартирано приложението с администраторски права?", "Потвърждение", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                        var p = new ProcessStartInfo() {
                            FileName = Application.ExecutablePath,
                            UseShellExecute = true,
                            Verb = "RunAs"
                        };
                        if (Process.Start(p) != null)
                            Application.Exit();
                        return;
                    }
                } catch {
                    // Reached when the elevation request fails, for example when the user declines
                    // the UAC prompt.
                    Warn("Моля, рестартирайте приложението с администраторски права"); return;
                }
                // Already elevated, or the relaunch was declined: only the original error is
                // shown.
                Err(ex.Message);
                return;
            }
            // Widens the form to fit grid and text boxes: with the designer sizes 25 + 116 + 105 +
            // 119 = 365 pixels; height stays as is.
            Size = new System.Drawing.Size(25 + connDevDataGridView.Size.Width + rtb.Width + rtbTxt.Width, Size.Height);
            this.tsstat.Text = FileRegistryHelpers.DataDir;
            start();
        }
        private void FormServ_FormClosing(object sender, FormClosingEventArgs e) {
            // Closing is refused while devices are connected, so stop() below runs only with an
            // empty list and never shows its confirmation from here.
            if (ConnDevs.Count > 0) {
                Warn("Съществуват свързани ФУ !");
                e.Cancel = true;
                return;
            }
            stop();
        }
        private void connDevBS_CurrentChanged(object sender, EventArgs e) {
            if (cbComSld.Checked && CurrConnDev != null)
                rtb.Clear();
        }
        private void tsButStart_Click(object sender, EventArgs e) {
            start();
        }
        private void tsbStop_Click(object sender, EventArgs e) {
            stop();
        }
        private void butSend_Click(object sender, EventArgs e) {
            if (CurrConnDev == null)
                return;
            // Only stores the text on the selected device; nothing here writes to its socket.
            CurrConnDev.Cmd = tbSend.Text;
        }

        void stop() {
            if (Server == null)
                return;

            if (ConnDevs.Count > 0) {
                // Cancelling leaves the server running and the devices connected; on OK every open
                // device socket is closed, with errors ignored.
                if (MessageBox.Show("Съществуват свързани ФУ. Да се прекъсне ли връзката? ", "Потвърждение", MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return;
                else try {
                        notifyExit();
                    } catch { }
            }
            if (Server.ListenerSock != null) {
                Server.StopListening();
                log("Спрян", 'S');

                // Unhooking the handlers keeps this stopped server from raising events into the
                // form after a later start() creates a new one.
                Server.Connected -= OnConnected;
                Server.HandleApplicationException -= handleAppEx;

            }
            Server = null;
            Icon = notifyIcon1.Icon = NotWorkingIcon;
            tsbPort.Enabled = true;
        }
        TcpServer Server;
        void start() {
            // Logs are cleared before the running check, so pressing start while running still
            // empties them.
            rtb.Clear(); rtbRaw.Clear(); rtbTxt.Clear();
            if (Server != null)
                return;
            var port = 0;
            var done = true;
            // Non-numeric port text only warns and leaves the server stopped.
            if (!int.TryParse(tsbPort.Text, out port)) {
                Warn("Невалиден порт !");
                done = false;
            }
            if (done)
                try {
                    Server = new TcpServer(port);
                    Server.Connected += OnConnected;
                    Server.HandleApplicationException += handleAppEx;
                    Server.StartListening();
                    log("Стартиран", 'S');
                    Icon = notifyIcon1.Icon = WorkingIcon;
                    tsbPort.Enabled = false;

                    try {
                        // Records the data folder under the current user's registry; failures are
                        // ignored so a registry problem never stops the server.
                        FileRegistryHelpers.WriteRegistry(Registry.CurrentUser, @"SOFTWARE\Normevio\FubServ", "data_path", FileRegistryHelpers.DataDir, RegistryValueKind.String);
                    } catch { }

                } catch (Exception ex) {
                    // Clearing Server lets a later start() try again instead of returning early.
                    Err(ex.Message); done = false; Server = null;
                }

            if (!done)
                NotWorkingIcon = Icon = DevServerApp.Properties.Resources.server_forbidden1;
        }

        void notifyExit() {
            // Closes only sockets that are still connected; the devices stay in ConnDevs here.
            ConnDevs.ForEach(cd => {
                if (cd.CState.ConnectionSock != null && cd.CState.ConnectionSock.Connected)
                    cd.CState.Close();
            });
        }

        void OnConnected(object sender, TcpServerEventArgs e) {
            Ext.call(this, () => cbComSld.Checked = false);
            //get sernum
            var buf = new byte[1024];
            // The first chunk received is taken as the greeting; the whole 1024-byte buffer is
            // decoded and its first 8 characters become the serial number.
            e.ConnectionState.ConnectionSock.Receive(buf);
            string sn = "";
            try {
                sn = BytesToText(buf).Substring(0, 8);
                // Connections whose serial does not start with "ZK" are ignored and never added to
                // the list.
                if (!sn.StartsWith("ZK")) return;
            } catch { return; }
            log("ФУ: " + sn, 'S');

            ConnectedDev existing = null;
            // A second connection for the same serial closes and removes the earlier device before
            // the new one is added.
            Ext.call(this, () => existing = ConnDevs.FirstOrDefault(de => de.SerNum == sn));
            if (existing != null) {
                log("Второ свързвне за " + sn, 'E');
                try {
                    existing.CState.Close();
                } catch { }
                RemCDev(existing);
            }

            var cd = new ConnectedDev() { SerNum = sn };
            AddCDev(cd);
            cd.HandleDevSession(e, this);
        }


        public void AddCDev(ConnectedDev cd) {
            Ext.call(this, () => {
                connDevBS.Add(cd);
                // The progress bar runs as a marquee while at least one device is connected.
                pb.Style = ProgressBarStyle.Marquee;
                pb.Visible = true;
            });
        }
        public void RemCDev(ConnectedDev cd) {
            Ext.call(this, () => {
                connDevBS.Remove(cd);
                // Only the removal that empties the list stops and hides the bar.
                if (connDevBS.Count == 0) {
                    pb.Style = ProgressBarStyle.Blocks;
                    pb.Visible = false;
                }
            });
        }

        private void handleAppEx(object sender, TcpLibApplicationExceptionEventArgs e) {
            // Library exceptions are logged in red between -! and !- marker lines.
            log(nl + "-!" + nl + e.Exception.Message + nl + "!-", 'E');
        }

        //aux

        public string BytesToHex(byte[] ba) {
            // Example: bytes 0x0A, 0xFF give "0A FF".
            return BitConverter.ToString(ba).Replace("-", " ");
        }
        public string BytesToText(byte[] ba) {
            // Code page 1251 maps each byte to one character, so the result has as many characters
            // as the array has bytes.
            return System.Text.Encoding.GetEncoding(1251).GetString(ba);
        }
        public byte[] TextToBytes(string txt) {
            // Encodes as UTF-8; only ASCII text gives the same bytes that BytesToText reads back
            // under code page 1251.
            return System.Text.Encoding.UTF8.GetBytes(txt);
        }

        public void log(string txt, char c) {
            if (string.IsNullOrEmpty(txt))
                return;
            // Invoke runs the append on the UI thread and waits for it; 'S' is dark blue, 'C' dark
            // green, 'E' red and any other code black.
            Invoke(new Action(() => rtbAppend(txt + nl, c == 'S' ? Color.DarkBlue : c == 'C' ? Color.DarkGreen : c == 'E' ? Color.Red : Color.Black, rtb)));
        }
        public void logRaw(byte[] b, bool nline, char c) {
            Invoke(new Action(() => {
                // The same bytes go to rtbRaw as hex and to rtbTxt as text in one color; unknown
                // codes use yellow here instead of black.
                rtbAppend(BytesToHex(b) + (nline ? nl : ""), c == 'S' ? Color.DarkBlue : c == 'C' ? Color.DarkGreen : c == 'E' ? Color.Red : Color.Yellow, rtbRaw);
                rtbAppend(BytesToText(b) + (nline ? nl : ""), c == 'S' ? Color.DarkBlue : c == 'C' ? Color.DarkGreen : c == 'E' ? Color.Red : Color.Yellow, rtbTxt);
            }
           ));
        }
        public void rtbAppend(string text, Color color, RichTextBox tb) {
            // Selecting from the current end before appending makes the new text take the chosen
            // color; resetting SelectionColor keeps later text in the default color, and moving
            // the caret to the end scrolls to the newest line.
            tb.SelectionStart = tb.Text.Length;
            tb.SelectionLength = text.Length;
            tb.SelectionColor = color;
            tb.AppendText(text);
            tb.SelectionColor = tb.ForeColor;
            tb.SelectionStart = tb.Text.Length;
            tb.ScrollToCaret();
        }

        private void tsbMin_Click(object sender, EventArgs e) {
            this.WindowState = FormWindowState.Minimized;
        }
    }
}
