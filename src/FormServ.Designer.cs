namespace DevServerApp
{
    partial class FormServ
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormServ));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.rtbTxt = new System.Windows.Forms.RichTextBox();
            this.rtbRaw = new System.Windows.Forms.RichTextBox();
            this.rtb = new System.Windows.Forms.RichTextBox();
            this.tbSend = new System.Windows.Forms.TextBox();
            this.butSend = new System.Windows.Forms.Button();
            this.cbComSld = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbPort = new System.Windows.Forms.ToolStripTextBox();
            this.tsButStart = new System.Windows.Forms.ToolStripButton();
            this.tsbStop = new System.Windows.Forms.ToolStripButton();
            this.tsbMin = new System.Windows.Forms.ToolStripButton();
            this.connDevDataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.connDevBS = new System.Windows.Forms.BindingSource(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.pb = new System.Windows.Forms.ToolStripProgressBar();
            this.tsstat = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connDevDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connDevBS)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rtbTxt
            // 
            this.rtbTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rtbTxt.Location = new System.Drawing.Point(116, 3);
            this.rtbTxt.Name = "rtbTxt";
            this.rtbTxt.Size = new System.Drawing.Size(119, 139);
            this.rtbTxt.TabIndex = 2;
            this.rtbTxt.Text = "";
            // 
            // rtbRaw
            // 
            this.rtbRaw.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbRaw.Location = new System.Drawing.Point(240, 2);
            this.rtbRaw.Name = "rtbRaw";
            this.rtbRaw.Size = new System.Drawing.Size(114, 139);
            this.rtbRaw.TabIndex = 1;
            this.rtbRaw.Text = "";
            // 
            // rtb
            // 
            this.rtb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rtb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtb.Location = new System.Drawing.Point(5, 3);
            this.rtb.Name = "rtb";
            this.rtb.Size = new System.Drawing.Size(105, 139);
            this.rtb.TabIndex = 0;
            this.rtb.Text = "";
            // 
            // tbSend
            // 
            this.tbSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tbSend.Location = new System.Drawing.Point(161, 25);
            this.tbSend.Name = "tbSend";
            this.tbSend.Size = new System.Drawing.Size(123, 20);
            this.tbSend.TabIndex = 6;
            this.tbSend.Visible = false;
            // 
            // butSend
            // 
            this.butSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.butSend.Location = new System.Drawing.Point(283, 24);
            this.butSend.Name = "butSend";
            this.butSend.Size = new System.Drawing.Size(38, 21);
            this.butSend.TabIndex = 7;
            this.butSend.Text = "send";
            this.butSend.UseVisualStyleBackColor = true;
            this.butSend.Visible = false;
            this.butSend.Click += new System.EventHandler(this.butSend_Click);
            // 
            // cbComSld
            // 
            this.cbComSld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbComSld.AutoSize = true;
            this.cbComSld.Location = new System.Drawing.Point(321, 27);
            this.cbComSld.Name = "cbComSld";
            this.cbComSld.Size = new System.Drawing.Size(148, 17);
            this.cbComSld.TabIndex = 8;
            this.cbComSld.Text = "Комуникация за избран";
            this.cbComSld.UseVisualStyleBackColor = true;
            this.cbComSld.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rtbTxt);
            this.panel1.Controls.Add(this.rtbRaw);
            this.panel1.Controls.Add(this.rtb);
            this.panel1.Location = new System.Drawing.Point(122, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(359, 147);
            this.panel1.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-1, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Свързани ФУ:";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbPort,
            this.tsButStart,
            this.tsbStop,
            this.tsbMin});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(481, 25);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(32, 22);
            this.toolStripLabel1.Text = "Порт";
            // 
            // tsbPort
            // 
            this.tsbPort.MaxLength = 5;
            this.tsbPort.Name = "tsbPort";
            this.tsbPort.Size = new System.Drawing.Size(35, 25);
            this.tsbPort.Text = "12345";
            // 
            // tsButStart
            // 
            this.tsButStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButStart.Image = global::DevServerApp.Properties.Resources.server_ok;
            this.tsButStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButStart.Name = "tsButStart";
            this.tsButStart.Size = new System.Drawing.Size(23, 22);
            this.tsButStart.ToolTipText = "Старт";
            this.tsButStart.Click += new System.EventHandler(this.tsButStart_Click);
            // 
            // tsbStop
            // 
            this.tsbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStop.Image = global::DevServerApp.Properties.Resources.server_forbidden;
            this.tsbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStop.Name = "tsbStop";
            this.tsbStop.Size = new System.Drawing.Size(23, 22);
            this.tsbStop.Text = "Стоп";
            this.tsbStop.Click += new System.EventHandler(this.tsbStop_Click);
            // 
            // tsbMin
            // 
            this.tsbMin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbMin.Image = ((System.Drawing.Image)(resources.GetObject("tsbMin.Image")));
            this.tsbMin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbMin.Name = "tsbMin";
            this.tsbMin.Size = new System.Drawing.Size(23, 22);
            this.tsbMin.Text = "_";
            this.tsbMin.ToolTipText = "Минимизиране";
            this.tsbMin.Visible = false;
            this.tsbMin.Click += new System.EventHandler(this.tsbMin_Click);
            // 
            // connDevDataGridView
            // 
            this.connDevDataGridView.AllowUserToAddRows = false;
            this.connDevDataGridView.AllowUserToResizeRows = false;
            this.connDevDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.connDevDataGridView.AutoGenerateColumns = false;
            this.connDevDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.connDevDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.connDevDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.connDevDataGridView.ColumnHeadersVisible = false;
            this.connDevDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1});
            this.connDevDataGridView.DataSource = this.connDevBS;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.connDevDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.connDevDataGridView.Location = new System.Drawing.Point(1, 45);
            this.connDevDataGridView.Name = "connDevDataGridView";
            this.connDevDataGridView.ReadOnly = true;
            this.connDevDataGridView.RowHeadersVisible = false;
            this.connDevDataGridView.Size = new System.Drawing.Size(116, 146);
            this.connDevDataGridView.TabIndex = 16;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "SerNum";
            this.dataGridViewTextBoxColumn1.HeaderText = "SerNum";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // connDevBS
            // 
            this.connDevBS.DataSource = typeof(DevServerApp.ConnectedDev);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(119, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Лог:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pb,
            this.tsstat});
            this.statusStrip1.Location = new System.Drawing.Point(0, 193);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(481, 22);
            this.statusStrip1.TabIndex = 19;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // pb
            // 
            this.pb.Name = "pb";
            this.pb.Size = new System.Drawing.Size(115, 16);
            this.pb.Visible = false;
            // 
            // tsstat
            // 
            this.tsstat.Name = "tsstat";
            this.tsstat.Size = new System.Drawing.Size(35, 17);
            this.tsstat.Text = "tsstat";
            // 
            // FormServ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(481, 215);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbComSld);
            this.Controls.Add(this.connDevDataGridView);
            this.Controls.Add(this.tbSend);
            this.Controls.Add(this.butSend);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.MaximizeBox = false;
            this.Name = "FormServ";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fubus Server";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormServ_FormClosing);
            this.panel1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connDevDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connDevBS)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtb;
        private System.Windows.Forms.TextBox tbSend;
        private System.Windows.Forms.Button butSend;
        private System.Windows.Forms.CheckBox cbComSld;
        private System.Windows.Forms.RichTextBox rtbRaw;
        private System.Windows.Forms.RichTextBox rtbTxt;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox tsbPort;
        private System.Windows.Forms.ToolStripButton tsButStart;
        private System.Windows.Forms.ToolStripButton tsbStop;
        private System.Windows.Forms.BindingSource connDevBS;
        private System.Windows.Forms.DataGridView connDevDataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton tsbMin;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar pb;
        private System.Windows.Forms.ToolStripStatusLabel tsstat;
    }
}
