namespace FF14MMP {
    partial class MainForm {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing ) {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.label1 = new System.Windows.Forms.Label();
            this.lbProc = new System.Windows.Forms.Label();
            this.btnMonitor = new System.Windows.Forms.Button();
            this.cbWindowSize = new System.Windows.Forms.ComboBox();
            this.procTimer = new System.Windows.Forms.Timer(this.components);
            this.linkToOreTools = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.monitoringTimer = new System.Windows.Forms.Timer(this.components);
            this.tabControlNotify = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnTestWP = new System.Windows.Forms.Button();
            this.tbWPPass = new System.Windows.Forms.TextBox();
            this.tbWPUID = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.cbWPEnable = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label13 = new System.Windows.Forms.Label();
            this.tbWHHeader = new System.Windows.Forms.TextBox();
            this.btnTestWH = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.tbWHData = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbWHMethod = new System.Windows.Forms.ComboBox();
            this.tbWHPass = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbWHUser = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbWHURL = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbWHEnable = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tbLogs = new System.Windows.Forms.TextBox();
            this.tabControlNotify.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point( 19, 30 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 68, 12 );
            this.label1.TabIndex = 0;
            this.label1.Text = "FF14プロセス";
            // 
            // lbProc
            // 
            this.lbProc.AutoSize = true;
            this.lbProc.ForeColor = System.Drawing.Color.Red;
            this.lbProc.Location = new System.Drawing.Point( 139, 30 );
            this.lbProc.Name = "lbProc";
            this.lbProc.Size = new System.Drawing.Size( 41, 12 );
            this.lbProc.TabIndex = 1;
            this.lbProc.Text = "検索中";
            // 
            // btnMonitor
            // 
            this.btnMonitor.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 255 ) ) ) ) );
            this.btnMonitor.Enabled = false;
            this.btnMonitor.Location = new System.Drawing.Point( 325, 13 );
            this.btnMonitor.Name = "btnMonitor";
            this.btnMonitor.Size = new System.Drawing.Size( 97, 47 );
            this.btnMonitor.TabIndex = 4;
            this.btnMonitor.Text = "監視開始";
            this.btnMonitor.UseVisualStyleBackColor = false;
            this.btnMonitor.Click += new System.EventHandler( this.btnMonitor_Click );
            // 
            // cbWindowSize
            // 
            this.cbWindowSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWindowSize.FormattingEnabled = true;
            this.cbWindowSize.Items.AddRange( new object[] {
            "60%",
            "80%",
            "90%",
            "100%",
            "110%",
            "120%",
            "140%",
            "160%",
            "180%"} );
            this.cbWindowSize.Location = new System.Drawing.Point( 280, 40 );
            this.cbWindowSize.Name = "cbWindowSize";
            this.cbWindowSize.Size = new System.Drawing.Size( 39, 20 );
            this.cbWindowSize.TabIndex = 3;
            this.cbWindowSize.Visible = false;
            this.cbWindowSize.SelectedIndexChanged += new System.EventHandler( this.cbWindowSize_SelectedIndexChanged );
            // 
            // procTimer
            // 
            this.procTimer.Enabled = true;
            this.procTimer.Tick += new System.EventHandler( this.procTimer_Tick );
            // 
            // linkToOreTools
            // 
            this.linkToOreTools.AutoSize = true;
            this.linkToOreTools.Location = new System.Drawing.Point( 285, 331 );
            this.linkToOreTools.Name = "linkToOreTools";
            this.linkToOreTools.Size = new System.Drawing.Size( 137, 12 );
            this.linkToOreTools.TabIndex = 8;
            this.linkToOreTools.TabStop = true;
            this.linkToOreTools.Tag = "http://notify.example/";
            this.linkToOreTools.Text = "FF14俺tools：いろいろアプリ";
            this.linkToOreTools.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler( this.linkTo );
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point( 12, 331 );
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size( 252, 12 );
            this.label3.TabIndex = 7;
            this.label3.Text = "Copyright (C) 2018 Sample Works All Rights Reserves.";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point( 268, 10 );
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size( 51, 24 );
            this.btnTest.TabIndex = 9;
            this.btnTest.Text = "test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Visible = false;
            this.btnTest.Click += new System.EventHandler( this.btnTest_Click );
            // 
            // monitoringTimer
            // 
            this.monitoringTimer.Interval = 1000;
            this.monitoringTimer.Tick += new System.EventHandler( this.monitoringTimer_Tick );
            // 
            // tabControlNotify
            // 
            this.tabControlNotify.Controls.Add( this.tabPage1 );
            this.tabControlNotify.Controls.Add( this.tabPage2 );
            this.tabControlNotify.Controls.Add( this.tabPage3 );
            this.tabControlNotify.Location = new System.Drawing.Point( 14, 66 );
            this.tabControlNotify.Name = "tabControlNotify";
            this.tabControlNotify.SelectedIndex = 0;
            this.tabControlNotify.Size = new System.Drawing.Size( 408, 262 );
            this.tabControlNotify.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add( this.label12 );
            this.tabPage1.Controls.Add( this.pictureBox1 );
            this.tabPage1.Controls.Add( this.btnTestWP );
            this.tabPage1.Controls.Add( this.tbWPPass );
            this.tabPage1.Controls.Add( this.tbWPUID );
            this.tabPage1.Controls.Add( this.label11 );
            this.tabPage1.Controls.Add( this.label10 );
            this.tabPage1.Controls.Add( this.cbWPEnable );
            this.tabPage1.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage1.Size = new System.Drawing.Size( 400, 236 );
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "WebPush";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point( 7, 119 );
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size( 228, 60 );
            this.label12.TabIndex = 25;
            this.label12.Text = "通知を受信したいスマートフォンで\r\n\r\nhttps://notify.example/shakimonitor/\r\n\r\nにアクセスして、UIDを取得してください。";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = global::FF14MMP.Properties.Resources.QR_Code1532159301;
            this.pictureBox1.Location = new System.Drawing.Point( 243, 82 );
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size( 150, 150 );
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 24;
            this.pictureBox1.TabStop = false;
            // 
            // btnTestWP
            // 
            this.btnTestWP.Location = new System.Drawing.Point( 197, 36 );
            this.btnTestWP.Name = "btnTestWP";
            this.btnTestWP.Size = new System.Drawing.Size( 73, 44 );
            this.btnTestWP.TabIndex = 23;
            this.btnTestWP.Text = "テスト送信";
            this.btnTestWP.UseVisualStyleBackColor = true;
            this.btnTestWP.Click += new System.EventHandler( this.btnTestWP_Click );
            // 
            // tbWPPass
            // 
            this.tbWPPass.Location = new System.Drawing.Point( 72, 61 );
            this.tbWPPass.Name = "tbWPPass";
            this.tbWPPass.PasswordChar = '●';
            this.tbWPPass.Size = new System.Drawing.Size( 119, 19 );
            this.tbWPPass.TabIndex = 22;
            this.tbWPPass.TextChanged += new System.EventHandler( this.tbWPPass_TextChanged );
            // 
            // tbWPUID
            // 
            this.tbWPUID.Location = new System.Drawing.Point( 72, 36 );
            this.tbWPUID.Name = "tbWPUID";
            this.tbWPUID.Size = new System.Drawing.Size( 119, 19 );
            this.tbWPUID.TabIndex = 21;
            this.tbWPUID.TextChanged += new System.EventHandler( this.tbWPUID_TextChanged );
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point( 10, 64 );
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size( 52, 12 );
            this.label11.TabIndex = 2;
            this.label11.Text = "パスワード";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point( 10, 39 );
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size( 24, 12 );
            this.label10.TabIndex = 1;
            this.label10.Text = "UID";
            // 
            // cbWPEnable
            // 
            this.cbWPEnable.AutoSize = true;
            this.cbWPEnable.Location = new System.Drawing.Point( 9, 10 );
            this.cbWPEnable.Name = "cbWPEnable";
            this.cbWPEnable.Size = new System.Drawing.Size( 182, 16 );
            this.cbWPEnable.TabIndex = 0;
            this.cbWPEnable.Text = "WebPushによる通知を有効にする";
            this.cbWPEnable.UseVisualStyleBackColor = true;
            this.cbWPEnable.CheckedChanged += new System.EventHandler( this.cbWPEnable_CheckedChanged );
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add( this.label13 );
            this.tabPage2.Controls.Add( this.tbWHHeader );
            this.tabPage2.Controls.Add( this.btnTestWH );
            this.tabPage2.Controls.Add( this.label9 );
            this.tabPage2.Controls.Add( this.tbWHData );
            this.tabPage2.Controls.Add( this.label8 );
            this.tabPage2.Controls.Add( this.cbWHMethod );
            this.tabPage2.Controls.Add( this.tbWHPass );
            this.tabPage2.Controls.Add( this.label7 );
            this.tabPage2.Controls.Add( this.tbWHUser );
            this.tabPage2.Controls.Add( this.label6 );
            this.tabPage2.Controls.Add( this.tbWHURL );
            this.tabPage2.Controls.Add( this.label5 );
            this.tabPage2.Controls.Add( this.cbWHEnable );
            this.tabPage2.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage2.Size = new System.Drawing.Size( 400, 236 );
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "WebHook";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point( 7, 140 );
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size( 55, 12 );
            this.label13.TabIndex = 9;
            this.label13.Text = "追加ヘッダ";
            // 
            // tbWHHeader
            // 
            this.tbWHHeader.Location = new System.Drawing.Point( 101, 137 );
            this.tbWHHeader.Multiline = true;
            this.tbWHHeader.Name = "tbWHHeader";
            this.tbWHHeader.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbWHHeader.Size = new System.Drawing.Size( 286, 41 );
            this.tbWHHeader.TabIndex = 10;
            this.tbWHHeader.TextChanged += new System.EventHandler( this.tbWHHeader_TextChanged );
            // 
            // btnTestWH
            // 
            this.btnTestWH.Location = new System.Drawing.Point( 314, 73 );
            this.btnTestWH.Name = "btnTestWH";
            this.btnTestWH.Size = new System.Drawing.Size( 73, 44 );
            this.btnTestWH.TabIndex = 13;
            this.btnTestWH.Text = "テスト送信";
            this.btnTestWH.UseVisualStyleBackColor = true;
            this.btnTestWH.Click += new System.EventHandler( this.btnTestWH_Click );
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point( 7, 184 );
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size( 57, 12 );
            this.label9.TabIndex = 11;
            this.label9.Text = "送信データ";
            // 
            // tbWHData
            // 
            this.tbWHData.Location = new System.Drawing.Point( 101, 184 );
            this.tbWHData.Multiline = true;
            this.tbWHData.Name = "tbWHData";
            this.tbWHData.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbWHData.Size = new System.Drawing.Size( 286, 46 );
            this.tbWHData.TabIndex = 12;
            this.tbWHData.TextChanged += new System.EventHandler( this.tbWHData_TextChanged );
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point( 7, 114 );
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size( 38, 12 );
            this.label8.TabIndex = 7;
            this.label8.Text = "メソッド";
            // 
            // cbWHMethod
            // 
            this.cbWHMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWHMethod.FormattingEnabled = true;
            this.cbWHMethod.Items.AddRange( new object[] {
            "GET",
            "POST"} );
            this.cbWHMethod.Location = new System.Drawing.Point( 101, 111 );
            this.cbWHMethod.Name = "cbWHMethod";
            this.cbWHMethod.Size = new System.Drawing.Size( 121, 20 );
            this.cbWHMethod.TabIndex = 8;
            this.cbWHMethod.SelectedIndexChanged += new System.EventHandler( this.cbWHMethod_SelectedIndexChanged );
            // 
            // tbWHPass
            // 
            this.tbWHPass.Location = new System.Drawing.Point( 101, 86 );
            this.tbWHPass.Name = "tbWHPass";
            this.tbWHPass.PasswordChar = '●';
            this.tbWHPass.Size = new System.Drawing.Size( 119, 19 );
            this.tbWHPass.TabIndex = 6;
            this.tbWHPass.TextChanged += new System.EventHandler( this.tbWHPass_TextChanged );
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point( 7, 89 );
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size( 88, 12 );
            this.label7.TabIndex = 5;
            this.label7.Text = "Basic認証：pass";
            // 
            // tbWHUser
            // 
            this.tbWHUser.Location = new System.Drawing.Point( 101, 61 );
            this.tbWHUser.Name = "tbWHUser";
            this.tbWHUser.Size = new System.Drawing.Size( 119, 19 );
            this.tbWHUser.TabIndex = 4;
            this.tbWHUser.TextChanged += new System.EventHandler( this.tbWHUser_TextChanged );
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point( 6, 64 );
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size( 86, 12 );
            this.label6.TabIndex = 3;
            this.label6.Text = "Basic認証：user";
            // 
            // tbWHURL
            // 
            this.tbWHURL.Location = new System.Drawing.Point( 101, 36 );
            this.tbWHURL.Name = "tbWHURL";
            this.tbWHURL.Size = new System.Drawing.Size( 286, 19 );
            this.tbWHURL.TabIndex = 2;
            this.tbWHURL.TextChanged += new System.EventHandler( this.tbWHURL_TextChanged );
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point( 7, 39 );
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size( 80, 12 );
            this.label5.TabIndex = 1;
            this.label5.Text = "リクエスト先URL";
            // 
            // cbWHEnable
            // 
            this.cbWHEnable.AutoSize = true;
            this.cbWHEnable.Location = new System.Drawing.Point( 9, 10 );
            this.cbWHEnable.Name = "cbWHEnable";
            this.cbWHEnable.Size = new System.Drawing.Size( 183, 16 );
            this.cbWHEnable.TabIndex = 0;
            this.cbWHEnable.Text = "WebHookによる通知を有効にする";
            this.cbWHEnable.UseVisualStyleBackColor = true;
            this.cbWHEnable.CheckedChanged += new System.EventHandler( this.cbWHEnable_CheckedChanged );
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add( this.tbLogs );
            this.tabPage3.Location = new System.Drawing.Point( 4, 22 );
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPage3.Size = new System.Drawing.Size( 400, 236 );
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "処理ログ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tbLogs
            // 
            this.tbLogs.BackColor = System.Drawing.SystemColors.Window;
            this.tbLogs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbLogs.Location = new System.Drawing.Point( 3, 3 );
            this.tbLogs.Multiline = true;
            this.tbLogs.Name = "tbLogs";
            this.tbLogs.ReadOnly = true;
            this.tbLogs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbLogs.Size = new System.Drawing.Size( 394, 230 );
            this.tbLogs.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 437, 353 );
            this.Controls.Add( this.tabControlNotify );
            this.Controls.Add( this.btnTest );
            this.Controls.Add( this.label3 );
            this.Controls.Add( this.linkToOreTools );
            this.Controls.Add( this.cbWindowSize );
            this.Controls.Add( this.btnMonitor );
            this.Controls.Add( this.lbProc );
            this.Controls.Add( this.label1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "FF14 シャキモニター";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.MainForm_FormClosing );
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.MainForm_FormClosed );
            this.Load += new System.EventHandler( this.MainForm_Load );
            this.tabControlNotify.ResumeLayout( false );
            this.tabPage1.ResumeLayout( false );
            this.tabPage1.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox1 ) ).EndInit();
            this.tabPage2.ResumeLayout( false );
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout( false );
            this.tabPage3.PerformLayout();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbProc;
        private System.Windows.Forms.Button btnMonitor;
        private System.Windows.Forms.ComboBox cbWindowSize;
        private System.Windows.Forms.Timer procTimer;
        private System.Windows.Forms.LinkLabel linkToOreTools;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Timer monitoringTimer;
        private System.Windows.Forms.TabControl tabControlNotify;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnTestWP;
        private System.Windows.Forms.TextBox tbWPPass;
        private System.Windows.Forms.TextBox tbWPUID;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox cbWPEnable;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnTestWH;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbWHData;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbWHMethod;
        private System.Windows.Forms.TextBox tbWHPass;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbWHUser;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbWHURL;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox cbWHEnable;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbWHHeader;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox tbLogs;
    }
}
