namespace JalneVio
{
    partial class Form_Version
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Version));
			this.groupBox95 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox95 = new System.Windows.Forms.TextBox();
			this.linkLabel94 = new System.Windows.Forms.LinkLabel();
			this.linkLabel93 = new System.Windows.Forms.LinkLabel();
			this.groupBox94 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.textBox94 = new System.Windows.Forms.TextBox();
			this.groupBox93 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox93 = new System.Windows.Forms.TextBox();
			this.linkLabel92 = new System.Windows.Forms.LinkLabel();
			this.groupBox92 = new System.Windows.Forms.GroupBox();
			this.button92 = new System.Windows.Forms.Button();
			this.textBox91 = new System.Windows.Forms.TextBox();
			this.button91 = new System.Windows.Forms.Button();
			this.textBox92 = new System.Windows.Forms.TextBox();
			this.groupBox91 = new System.Windows.Forms.GroupBox();
			this.label94 = new System.Windows.Forms.Label();
			this.label93 = new System.Windows.Forms.Label();
			this.label91 = new System.Windows.Forms.Label();
			this.label92 = new System.Windows.Forms.Label();
			this.button99 = new System.Windows.Forms.Button();
			this.groupBox95.SuspendLayout();
			this.groupBox94.SuspendLayout();
			this.groupBox93.SuspendLayout();
			this.groupBox92.SuspendLayout();
			this.groupBox91.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox95
			// 
			this.groupBox95.Controls.Add(this.label3);
			this.groupBox95.Controls.Add(this.label2);
			this.groupBox95.Controls.Add(this.textBox95);
			this.groupBox95.Controls.Add(this.linkLabel94);
			this.groupBox95.Controls.Add(this.linkLabel93);
			this.groupBox95.Location = new System.Drawing.Point(18, 409);
			this.groupBox95.Name = "groupBox95";
			this.groupBox95.Size = new System.Drawing.Size(476, 142);
			this.groupBox95.TabIndex = 41;
			this.groupBox95.TabStop = false;
			this.groupBox95.Text = "ホームページ";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 116);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 12);
			this.label3.TabIndex = 46;
			this.label3.Text = "ツール販売URL：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 94);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(93, 12);
			this.label2.TabIndex = 45;
			this.label2.Text = "ホームページURL：";
			// 
			// textBox95
			// 
			this.textBox95.Location = new System.Drawing.Point(6, 18);
			this.textBox95.Multiline = true;
			this.textBox95.Name = "textBox95";
			this.textBox95.ReadOnly = true;
			this.textBox95.Size = new System.Drawing.Size(455, 73);
			this.textBox95.TabIndex = 44;
			this.textBox95.TabStop = false;
			this.textBox95.Text = "当店「KH Factory」のホームページには下のリンクから開くことができます。\r\n今後もツールの開発を行っていく予定です。当店ホームページで確認してください。";
			// 
			// linkLabel94
			// 
			this.linkLabel94.AutoSize = true;
			this.linkLabel94.Location = new System.Drawing.Point(98, 116);
			this.linkLabel94.Name = "linkLabel94";
			this.linkLabel94.Size = new System.Drawing.Size(27, 12);
			this.linkLabel94.TabIndex = 43;
			this.linkLabel94.TabStop = true;
			this.linkLabel94.Text = "URL";
			this.linkLabel94.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel94_LinkClicked);
			// 
			// linkLabel93
			// 
			this.linkLabel93.AutoSize = true;
			this.linkLabel93.Location = new System.Drawing.Point(105, 94);
			this.linkLabel93.Name = "linkLabel93";
			this.linkLabel93.Size = new System.Drawing.Size(27, 12);
			this.linkLabel93.TabIndex = 42;
			this.linkLabel93.TabStop = true;
			this.linkLabel93.Text = "URL";
			this.linkLabel93.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel93_LinkClicked);
			// 
			// groupBox94
			// 
			this.groupBox94.Controls.Add(this.label4);
			this.groupBox94.Controls.Add(this.textBox1);
			this.groupBox94.Controls.Add(this.button1);
			this.groupBox94.Controls.Add(this.textBox94);
			this.groupBox94.Location = new System.Drawing.Point(12, 302);
			this.groupBox94.Name = "groupBox94";
			this.groupBox94.Size = new System.Drawing.Size(476, 101);
			this.groupBox94.TabIndex = 31;
			this.groupBox94.TabStop = false;
			this.groupBox94.Text = "ライセンス";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 75);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 12);
			this.label4.TabIndex = 35;
			this.label4.Text = "ライセンスキー";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(82, 72);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(301, 19);
			this.textBox1.TabIndex = 34;
			this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(389, 70);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 33;
			this.button1.Text = "登録";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// textBox94
			// 
			this.textBox94.Location = new System.Drawing.Point(6, 18);
			this.textBox94.Multiline = true;
			this.textBox94.Name = "textBox94";
			this.textBox94.ReadOnly = true;
			this.textBox94.Size = new System.Drawing.Size(458, 46);
			this.textBox94.TabIndex = 32;
			this.textBox94.TabStop = false;
			this.textBox94.Text = "本製品はシェアウェアです。「KH Factory」が制作しています。\r\n不正なコピー、譲渡、販売は行わないでください。\r\n使用者1名に付き、1ライセンスとします。";
			// 
			// groupBox93
			// 
			this.groupBox93.Controls.Add(this.label1);
			this.groupBox93.Controls.Add(this.textBox93);
			this.groupBox93.Controls.Add(this.linkLabel92);
			this.groupBox93.Location = new System.Drawing.Point(12, 203);
			this.groupBox93.Name = "groupBox93";
			this.groupBox93.Size = new System.Drawing.Size(476, 93);
			this.groupBox93.TabIndex = 21;
			this.groupBox93.TabStop = false;
			this.groupBox93.Text = "意見・バグ報告";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 68);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 12);
			this.label1.TabIndex = 24;
			this.label1.Text = "問い合わせURL：";
			// 
			// textBox93
			// 
			this.textBox93.Location = new System.Drawing.Point(6, 18);
			this.textBox93.Multiline = true;
			this.textBox93.Name = "textBox93";
			this.textBox93.ReadOnly = true;
			this.textBox93.Size = new System.Drawing.Size(458, 47);
			this.textBox93.TabIndex = 23;
			this.textBox93.TabStop = false;
			this.textBox93.Text = "このソフトに関する意見やバグの報告は下記のリンクから連絡ください。\r\nバージョンアップ時の参考とさせていただきます。\r\nまた、こんなツールが欲しいなどの意見も受け付けております。";
			// 
			// linkLabel92
			// 
			this.linkLabel92.AutoSize = true;
			this.linkLabel92.Location = new System.Drawing.Point(99, 68);
			this.linkLabel92.Name = "linkLabel92";
			this.linkLabel92.Size = new System.Drawing.Size(27, 12);
			this.linkLabel92.TabIndex = 22;
			this.linkLabel92.TabStop = true;
			this.linkLabel92.Text = "URL";
			this.linkLabel92.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel92_LinkClicked);
			// 
			// groupBox92
			// 
			this.groupBox92.Controls.Add(this.button92);
			this.groupBox92.Controls.Add(this.textBox91);
			this.groupBox92.Controls.Add(this.button91);
			this.groupBox92.Controls.Add(this.textBox92);
			this.groupBox92.Location = new System.Drawing.Point(12, 91);
			this.groupBox92.Name = "groupBox92";
			this.groupBox92.Size = new System.Drawing.Size(476, 106);
			this.groupBox92.TabIndex = 11;
			this.groupBox92.TabStop = false;
			this.groupBox92.Text = "ダウンロード";
			// 
			// button92
			// 
			this.button92.AutoSize = true;
			this.button92.Location = new System.Drawing.Point(358, 73);
			this.button92.Name = "button92";
			this.button92.Size = new System.Drawing.Size(106, 23);
			this.button92.TabIndex = 14;
			this.button92.Text = "最新版ダウンロード";
			this.button92.UseVisualStyleBackColor = true;
			this.button92.Click += new System.EventHandler(this.button92_Click);
			// 
			// textBox91
			// 
			this.textBox91.Location = new System.Drawing.Point(6, 18);
			this.textBox91.Multiline = true;
			this.textBox91.Name = "textBox91";
			this.textBox91.ReadOnly = true;
			this.textBox91.Size = new System.Drawing.Size(458, 49);
			this.textBox91.TabIndex = 15;
			this.textBox91.TabStop = false;
			this.textBox91.Text = "正規版のみ右のリンクから無料で最新版をダウンロードできます。\r\nダウンロードしたファイルは実行ファイルと同じディレクトリに格納されます。\r\n最新のバージョンは下のボタンで確認できます。";
			// 
			// button91
			// 
			this.button91.AutoSize = true;
			this.button91.Location = new System.Drawing.Point(6, 73);
			this.button91.Name = "button91";
			this.button91.Size = new System.Drawing.Size(108, 23);
			this.button91.TabIndex = 12;
			this.button91.Text = "最新バージョン番号";
			this.button91.UseVisualStyleBackColor = true;
			this.button91.Click += new System.EventHandler(this.button91_Click);
			// 
			// textBox92
			// 
			this.textBox92.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.textBox92.Location = new System.Drawing.Point(120, 75);
			this.textBox92.Name = "textBox92";
			this.textBox92.ReadOnly = true;
			this.textBox92.Size = new System.Drawing.Size(133, 19);
			this.textBox92.TabIndex = 13;
			this.textBox92.TabStop = false;
			this.textBox92.Text = "未取得";
			this.textBox92.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBox91
			// 
			this.groupBox91.Controls.Add(this.label94);
			this.groupBox91.Controls.Add(this.label93);
			this.groupBox91.Controls.Add(this.label91);
			this.groupBox91.Controls.Add(this.label92);
			this.groupBox91.Location = new System.Drawing.Point(12, 12);
			this.groupBox91.Name = "groupBox91";
			this.groupBox91.Size = new System.Drawing.Size(476, 72);
			this.groupBox91.TabIndex = 1;
			this.groupBox91.TabStop = false;
			this.groupBox91.Text = "バージョン";
			// 
			// label94
			// 
			this.label94.AutoSize = true;
			this.label94.Font = new System.Drawing.Font("MS UI Gothic", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label94.Location = new System.Drawing.Point(93, 43);
			this.label94.Name = "label94";
			this.label94.Size = new System.Drawing.Size(72, 16);
			this.label94.TabIndex = 7;
			this.label94.Text = "リリース日";
			// 
			// label93
			// 
			this.label93.AutoSize = true;
			this.label93.Font = new System.Drawing.Font("MS UI Gothic", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label93.Location = new System.Drawing.Point(94, 20);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(73, 16);
			this.label93.TabIndex = 6;
			this.label93.Text = "バージョン";
			// 
			// label91
			// 
			this.label91.AutoSize = true;
			this.label91.Font = new System.Drawing.Font("MS UI Gothic", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label91.Location = new System.Drawing.Point(6, 20);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(82, 16);
			this.label91.TabIndex = 2;
			this.label91.Text = "バージョン：";
			// 
			// label92
			// 
			this.label92.AutoSize = true;
			this.label92.Font = new System.Drawing.Font("MS UI Gothic", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label92.Location = new System.Drawing.Point(6, 43);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(81, 16);
			this.label92.TabIndex = 3;
			this.label92.Text = "リリース日：";
			// 
			// button99
			// 
			this.button99.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button99.Location = new System.Drawing.Point(413, 580);
			this.button99.Name = "button99";
			this.button99.Size = new System.Drawing.Size(75, 23);
			this.button99.TabIndex = 51;
			this.button99.Text = "閉じる";
			this.button99.UseVisualStyleBackColor = true;
			this.button99.Click += new System.EventHandler(this.button99_Click);
			// 
			// Form_Version
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(500, 614);
			this.Controls.Add(this.button99);
			this.Controls.Add(this.groupBox95);
			this.Controls.Add(this.groupBox94);
			this.Controls.Add(this.groupBox93);
			this.Controls.Add(this.groupBox92);
			this.Controls.Add(this.groupBox91);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Version";
			this.Text = "バージョン";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Version_FormClosing);
			this.groupBox95.ResumeLayout(false);
			this.groupBox95.PerformLayout();
			this.groupBox94.ResumeLayout(false);
			this.groupBox94.PerformLayout();
			this.groupBox93.ResumeLayout(false);
			this.groupBox93.PerformLayout();
			this.groupBox92.ResumeLayout(false);
			this.groupBox92.PerformLayout();
			this.groupBox91.ResumeLayout(false);
			this.groupBox91.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion
		private System.Windows.Forms.GroupBox groupBox95;
		private System.Windows.Forms.TextBox textBox95;
		private System.Windows.Forms.LinkLabel linkLabel94;
		private System.Windows.Forms.LinkLabel linkLabel93;
		private System.Windows.Forms.GroupBox groupBox94;
		private System.Windows.Forms.TextBox textBox94;
		private System.Windows.Forms.GroupBox groupBox93;
		private System.Windows.Forms.TextBox textBox93;
		private System.Windows.Forms.LinkLabel linkLabel92;
		private System.Windows.Forms.GroupBox groupBox92;
		private System.Windows.Forms.TextBox textBox91;
		private System.Windows.Forms.Button button91;
		private System.Windows.Forms.TextBox textBox92;
		private System.Windows.Forms.GroupBox groupBox91;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.Label label92;
		private System.Windows.Forms.Button button92;
		private System.Windows.Forms.Button button99;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label94;
		private System.Windows.Forms.Label label93;
    }
}
