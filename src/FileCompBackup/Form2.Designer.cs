namespace FileCompBackup{
    partial class Form2
    {
        private System.Windows.Forms.ColumnHeader columnHeader7;

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.groupBox36 = new System.Windows.Forms.GroupBox();
            this.checkBox19 = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.checkBox23 = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.numericUpDown5 = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.numericUpDown4 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.numericUpDown6 = new System.Windows.Forms.NumericUpDown();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.checkBox21 = new System.Windows.Forms.CheckBox();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.radioButton22 = new System.Windows.Forms.RadioButton();
            this.radioButton23 = new System.Windows.Forms.RadioButton();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.checkBox22 = new System.Windows.Forms.CheckBox();
            this.button25 = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.button9 = new System.Windows.Forms.Button();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.button23 = new System.Windows.Forms.Button();
            this.button24 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox32 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.radioButton24 = new System.Windows.Forms.RadioButton();
            this.radioButton25 = new System.Windows.Forms.RadioButton();
            this.groupBox34 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.radioButton28 = new System.Windows.Forms.RadioButton();
            this.radioButton29 = new System.Windows.Forms.RadioButton();
            this.radioButton30 = new System.Windows.Forms.RadioButton();
            this.groupBox35 = new System.Windows.Forms.GroupBox();
            this.radioButton26 = new System.Windows.Forms.RadioButton();
            this.radioButton27 = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.textBox13 = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.button19 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox11 = new System.Windows.Forms.TextBox();
            this.button13 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.textBox12 = new System.Windows.Forms.TextBox();
            this.button14 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.radioButton16 = new System.Windows.Forms.RadioButton();
            this.radioButton15 = new System.Windows.Forms.RadioButton();
            this.radioButton17 = new System.Windows.Forms.RadioButton();
            this.groupBox28 = new System.Windows.Forms.GroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBox10 = new System.Windows.Forms.TextBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.radioButton20 = new System.Windows.Forms.RadioButton();
            this.radioButton21 = new System.Windows.Forms.RadioButton();
            this.radioButton33 = new System.Windows.Forms.RadioButton();
            this.radioButton34 = new System.Windows.Forms.RadioButton();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.radioButton18 = new System.Windows.Forms.RadioButton();
            this.radioButton19 = new System.Windows.Forms.RadioButton();
            this.button11 = new System.Windows.Forms.Button();
            this.button21 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.radioButton31 = new System.Windows.Forms.RadioButton();
            this.radioButton32 = new System.Windows.Forms.RadioButton();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.button17 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox31 = new System.Windows.Forms.GroupBox();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.button8 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button22 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.OverWriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ChangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DirOnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WildAddToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WildDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.BackupExecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BackupCancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.TimerResetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerSetStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.TimerSetStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.CopyModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBox1 = new System.Windows.Forms.ToolStripComboBox();
            this.ID_Edit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ID_Edit_src_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ID_Edit_dest_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.SettingOverWriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingDeleteStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.HistoryClearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox36.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            this.groupBox12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).BeginInit();
            this.groupBox29.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
            this.groupBox32.SuspendLayout();
            this.groupBox33.SuspendLayout();
            this.groupBox34.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox35.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox19.SuspendLayout();
            this.groupBox28.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox18.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox25.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox31.SuspendLayout();
            this.groupBox26.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Location = new System.Drawing.Point(6, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(688, 552);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.groupBox29);
            this.tabPage1.Controls.Add(this.groupBox9);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(680, 526);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "比較・コピー";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkBox6);
            this.groupBox5.Controls.Add(this.checkBox7);
            this.groupBox5.Controls.Add(this.checkBox16);
            this.groupBox5.Controls.Add(this.groupBox36);
            this.groupBox5.Location = new System.Drawing.Point(6, 6);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(322, 112);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.Text = "比較条件";
            // 
            // checkBox6
            // 
            this.checkBox6.AutoSize = true;
            this.checkBox6.Checked = true;
            this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox6.Location = new System.Drawing.Point(12, 22);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(54, 16);
            this.checkBox6.TabIndex = 0;
            this.checkBox6.Text = "サイズ";
            this.checkBox6.UseVisualStyleBackColor = true;
            // 
            // checkBox7
            // 
            this.checkBox7.AutoSize = true;
            this.checkBox7.Checked = true;
            this.checkBox7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox7.Location = new System.Drawing.Point(90, 22);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(66, 16);
            this.checkBox7.TabIndex = 1;
            this.checkBox7.Text = "更新日時";
            this.checkBox7.UseVisualStyleBackColor = true;
            // 
            // checkBox16
            // 
            this.checkBox16.AutoSize = true;
            this.checkBox16.Location = new System.Drawing.Point(180, 22);
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.Size = new System.Drawing.Size(42, 16);
            this.checkBox16.TabIndex = 2;
            this.checkBox16.Text = "属性";
            this.checkBox16.UseVisualStyleBackColor = true;
            // 
            // groupBox36
            // 
            this.groupBox36.Controls.Add(this.checkBox19);
            this.groupBox36.Location = new System.Drawing.Point(10, 48);
            this.groupBox36.Name = "groupBox36";
            this.groupBox36.Size = new System.Drawing.Size(302, 54);
            this.groupBox36.TabIndex = 3;
            this.groupBox36.Text = "サイズ・日時比較オプション";
            // 
            // checkBox19
            // 
            this.checkBox19.AutoSize = true;
            this.checkBox19.Location = new System.Drawing.Point(10, 22);
            this.checkBox19.Name = "checkBox19";
            this.checkBox19.Size = new System.Drawing.Size(150, 16);
            this.checkBox19.TabIndex = 0;
            this.checkBox19.Text = "内容を比較（ベリファイ）";
            this.checkBox19.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.radioButton5);
            this.groupBox8.Controls.Add(this.radioButton12);
            this.groupBox8.Controls.Add(this.checkBox13);
            this.groupBox8.Controls.Add(this.radioButton7);
            this.groupBox8.Controls.Add(this.checkBox23);
            this.groupBox8.Location = new System.Drawing.Point(336, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(330, 112);
            this.groupBox8.TabIndex = 1;
            this.groupBox8.Text = "コピー方法";
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Checked = true;
            this.radioButton5.Location = new System.Drawing.Point(10, 22);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(72, 16);
            this.radioButton5.TabIndex = 0;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "通常コピー";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton12
            // 
            this.radioButton12.AutoSize = true;
            this.radioButton12.Location = new System.Drawing.Point(10, 50);
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Size = new System.Drawing.Size(84, 16);
            this.radioButton12.TabIndex = 1;
            this.radioButton12.Text = "Windows標準";
            this.radioButton12.UseVisualStyleBackColor = true;
            // 
            // checkBox13
            // 
            this.checkBox13.AutoSize = true;
            this.checkBox13.Enabled = false;
            this.checkBox13.Location = new System.Drawing.Point(136, 50);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(138, 16);
            this.checkBox13.TabIndex = 2;
            this.checkBox13.Text = "ダイアログを表示する";
            this.checkBox13.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(10, 78);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(72, 16);
            this.radioButton7.TabIndex = 3;
            this.radioButton7.Text = "並列コピー";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // checkBox23
            // 
            this.checkBox23.AutoSize = true;
            this.checkBox23.Enabled = false;
            this.checkBox23.Location = new System.Drawing.Point(136, 78);
            this.checkBox23.Name = "checkBox23";
            this.checkBox23.Size = new System.Drawing.Size(126, 16);
            this.checkBox23.TabIndex = 4;
            this.checkBox23.Text = "オプション（未使用）";
            this.checkBox23.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.checkBox23, "現在、この設定は使用されていません");
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.groupBox7);
            this.groupBox6.Controls.Add(this.groupBox12);
            this.groupBox6.Controls.Add(this.checkBox12);
            this.groupBox6.Controls.Add(this.numericUpDown4);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.numericUpDown6);
            this.groupBox6.Controls.Add(this.checkBox20);
            this.groupBox6.Controls.Add(this.checkBox21);
            this.groupBox6.Enabled = false;
            this.groupBox6.Location = new System.Drawing.Point(6, 124);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(660, 200);
            this.groupBox6.TabIndex = 2;
            this.groupBox6.Text = "並列コピー設定";
            this.groupBox6.Visible = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.radioButton3);
            this.groupBox7.Controls.Add(this.numericUpDown3);
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Controls.Add(this.radioButton4);
            this.groupBox7.Location = new System.Drawing.Point(10, 20);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(314, 78);
            this.groupBox7.TabIndex = 0;
            this.groupBox7.Text = "読み込みバッファ";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.Location = new System.Drawing.Point(10, 22);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(138, 16);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "バッファサイズを指定";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.Location = new System.Drawing.Point(166, 20);
            this.numericUpDown3.Maximum = new decimal(new int[] {
            2047,
            0,
            0,
            0});
            this.numericUpDown3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(70, 19);
            this.numericUpDown3.TabIndex = 1;
            this.numericUpDown3.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.numericUpDown3, "一度に読み込むサイズ（MB）");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(242, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "MB";
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(10, 48);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(174, 16);
            this.radioButton4.TabIndex = 3;
            this.radioButton4.Text = "指定しない（ファイルサイズ分）";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.radioButton10);
            this.groupBox12.Controls.Add(this.numericUpDown5);
            this.groupBox12.Controls.Add(this.label15);
            this.groupBox12.Controls.Add(this.radioButton11);
            this.groupBox12.Location = new System.Drawing.Point(334, 20);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(316, 78);
            this.groupBox12.TabIndex = 1;
            this.groupBox12.Text = "並列実行数";
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Checked = true;
            this.radioButton10.Location = new System.Drawing.Point(10, 22);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(138, 16);
            this.radioButton10.TabIndex = 0;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "並列実行数を制限する";
            this.radioButton10.UseVisualStyleBackColor = true;
            // 
            // numericUpDown5
            // 
            this.numericUpDown5.Location = new System.Drawing.Point(160, 20);
            this.numericUpDown5.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.numericUpDown5.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown5.Name = "numericUpDown5";
            this.numericUpDown5.Size = new System.Drawing.Size(56, 19);
            this.numericUpDown5.TabIndex = 1;
            this.numericUpDown5.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(222, 23);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(84, 12);
            this.label15.TabIndex = 2;
            this.label15.Text = "ファイル（個）";
            // 
            // radioButton11
            // 
            this.radioButton11.AutoSize = true;
            this.radioButton11.Location = new System.Drawing.Point(10, 48);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Size = new System.Drawing.Size(78, 16);
            this.radioButton11.TabIndex = 3;
            this.radioButton11.Text = "制限しない";
            this.radioButton11.UseVisualStyleBackColor = true;
            // 
            // checkBox12
            // 
            this.checkBox12.AutoSize = true;
            this.checkBox12.Location = new System.Drawing.Point(14, 110);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(150, 16);
            this.checkBox12.TabIndex = 2;
            this.checkBox12.Text = "メモリ使用率を制限する";
            this.checkBox12.UseVisualStyleBackColor = true;
            // 
            // numericUpDown4
            // 
            this.numericUpDown4.Enabled = false;
            this.numericUpDown4.Location = new System.Drawing.Point(196, 108);
            this.numericUpDown4.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown4.Name = "numericUpDown4";
            this.numericUpDown4.Size = new System.Drawing.Size(60, 19);
            this.numericUpDown4.TabIndex = 3;
            this.numericUpDown4.Value = new decimal(new int[] {
            70,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(262, 111);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "%";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(338, 111);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(108, 12);
            this.label16.TabIndex = 5;
            this.label16.Text = "ワーカースレッド数";
            // 
            // numericUpDown6
            // 
            this.numericUpDown6.Location = new System.Drawing.Point(462, 108);
            this.numericUpDown6.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numericUpDown6.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown6.Name = "numericUpDown6";
            this.numericUpDown6.Size = new System.Drawing.Size(70, 19);
            this.numericUpDown6.TabIndex = 6;
            this.numericUpDown6.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // checkBox20
            // 
            this.checkBox20.AutoSize = true;
            this.checkBox20.Location = new System.Drawing.Point(14, 140);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(198, 16);
            this.checkBox20.TabIndex = 7;
            this.checkBox20.Text = "同一ドライブ間は通常コピーにする";
            this.checkBox20.UseVisualStyleBackColor = true;
            // 
            // checkBox21
            // 
            this.checkBox21.AutoSize = true;
            this.checkBox21.Location = new System.Drawing.Point(14, 168);
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.Size = new System.Drawing.Size(186, 16);
            this.checkBox21.TabIndex = 8;
            this.checkBox21.Text = "読み込みと書き込みを並列に行う";
            this.checkBox21.UseVisualStyleBackColor = true;
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.radioButton22);
            this.groupBox29.Controls.Add(this.radioButton23);
            this.groupBox29.Location = new System.Drawing.Point(6, 330);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(326, 74);
            this.groupBox29.TabIndex = 3;
            this.groupBox29.Text = "実行中の表示";
            // 
            // radioButton22
            // 
            this.radioButton22.AutoSize = true;
            this.radioButton22.Location = new System.Drawing.Point(10, 22);
            this.radioButton22.Name = "radioButton22";
            this.radioButton22.Size = new System.Drawing.Size(72, 16);
            this.radioButton22.TabIndex = 0;
            this.radioButton22.Text = "簡易表示";
            this.radioButton22.UseVisualStyleBackColor = true;
            // 
            // radioButton23
            // 
            this.radioButton23.AutoSize = true;
            this.radioButton23.Checked = true;
            this.radioButton23.Location = new System.Drawing.Point(10, 46);
            this.radioButton23.Name = "radioButton23";
            this.radioButton23.Size = new System.Drawing.Size(186, 16);
            this.radioButton23.TabIndex = 1;
            this.radioButton23.TabStop = true;
            this.radioButton23.Text = "詳細表示（確認メッセージあり）";
            this.radioButton23.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.radioButton8);
            this.groupBox9.Controls.Add(this.radioButton9);
            this.groupBox9.Location = new System.Drawing.Point(340, 330);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(326, 74);
            this.groupBox9.TabIndex = 4;
            this.groupBox9.Text = "エラーの表示";
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(10, 22);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(126, 16);
            this.radioButton8.TabIndex = 0;
            this.radioButton8.Text = "エラー発生時に表示";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Checked = true;
            this.radioButton9.Location = new System.Drawing.Point(10, 46);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(174, 16);
            this.radioButton9.TabIndex = 1;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "エラーは終了後にまとめて表示";
            this.radioButton9.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.checkBox3);
            this.tabPage2.Controls.Add(this.groupBox16);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(680, 526);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "除外";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Location = new System.Drawing.Point(12, 10);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(210, 16);
            this.checkBox3.TabIndex = 0;
            this.checkBox3.Text = "対象外ファイルの指定を有効にする";
            this.checkBox3.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.groupBox15);
            this.groupBox16.Controls.Add(this.checkBox1);
            this.groupBox16.Controls.Add(this.checkBox2);
            this.groupBox16.Controls.Add(this.checkBox5);
            this.groupBox16.Location = new System.Drawing.Point(6, 34);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(660, 352);
            this.groupBox16.TabIndex = 1;
            this.groupBox16.Text = "対象外ファイル";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.textBox3);
            this.groupBox15.Controls.Add(this.button7);
            this.groupBox15.Controls.Add(this.button6);
            this.groupBox15.Controls.Add(this.button5);
            this.groupBox15.Controls.Add(this.listBox1);
            this.groupBox15.Location = new System.Drawing.Point(10, 20);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(640, 290);
            this.groupBox15.TabIndex = 0;
            this.groupBox15.Text = "対象外ファイル名一覧";
            // 
            // textBox3
            // 
            this.textBox3.AllowDrop = true;
            this.textBox3.Location = new System.Drawing.Point(10, 22);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(400, 19);
            this.textBox3.TabIndex = 0;
            this.textBox3.Text = "";
            this.toolTip1.SetToolTip(this.textBox3, "対象外にするファイル名（「*」は先頭・末尾に使用可）");
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(416, 20);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(70, 24);
            this.button7.TabIndex = 1;
            this.button7.Text = "参照…";
            this.button7.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button7, "対象外にするファイルを選択します");
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(492, 20);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(66, 24);
            this.button6.TabIndex = 2;
            this.button6.Text = "追加";
            this.button6.UseVisualStyleBackColor = true;
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(564, 20);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(66, 24);
            this.button5.TabIndex = 3;
            this.button5.Text = "削除";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // listBox1
            // 
            this.listBox1.AllowDrop = true;
            this.listBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.HorizontalScrollbar = true;
            this.listBox1.IntegralHeight = false;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(10, 52);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox1.Size = new System.Drawing.Size(620, 228);
            this.listBox1.TabIndex = 4;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(14, 322);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(126, 16);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "隠しファイルを除外";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(220, 322);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(150, 16);
            this.checkBox2.TabIndex = 2;
            this.checkBox2.Text = "システムファイルを除外";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox5
            // 
            this.checkBox5.AutoSize = true;
            this.checkBox5.Location = new System.Drawing.Point(420, 322);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Size = new System.Drawing.Size(174, 16);
            this.checkBox5.TabIndex = 3;
            this.checkBox5.Text = "読み取り専用ファイルを除外";
            this.checkBox5.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.checkBox22);
            this.groupBox4.Controls.Add(this.button25);
            this.groupBox4.Location = new System.Drawing.Point(6, 394);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(660, 58);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.Text = "ダウンロード中のファイル";
            // 
            // checkBox22
            // 
            this.checkBox22.AutoSize = true;
            this.checkBox22.Location = new System.Drawing.Point(10, 26);
            this.checkBox22.Name = "checkBox22";
            this.checkBox22.Size = new System.Drawing.Size(210, 16);
            this.checkBox22.TabIndex = 0;
            this.checkBox22.Text = "ダウンロード中のファイルを除外する";
            this.checkBox22.UseVisualStyleBackColor = true;
            // 
            // button25
            // 
            this.button25.Enabled = false;
            this.button25.Location = new System.Drawing.Point(540, 20);
            this.button25.Name = "button25";
            this.button25.Size = new System.Drawing.Size(110, 26);
            this.button25.TabIndex = 1;
            this.button25.Text = "判定設定…";
            this.button25.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button25, "ダウンロード中と判定する条件を設定します");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.checkBox8);
            this.tabPage3.Controls.Add(this.button9);
            this.tabPage3.Controls.Add(this.groupBox10);
            this.tabPage3.Controls.Add(this.groupBox30);
            this.tabPage3.Controls.Add(this.groupBox32);
            this.tabPage3.Controls.Add(this.checkBox17);
            this.tabPage3.Controls.Add(this.groupBox33);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(680, 526);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "ログ";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // checkBox8
            // 
            this.checkBox8.AutoSize = true;
            this.checkBox8.Location = new System.Drawing.Point(12, 12);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(102, 16);
            this.checkBox8.TabIndex = 0;
            this.checkBox8.Text = "ログを出力する";
            this.checkBox8.UseVisualStyleBackColor = true;
            // 
            // button9
            // 
            this.button9.Enabled = false;
            this.button9.Location = new System.Drawing.Point(586, 6);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(80, 26);
            this.button9.TabIndex = 1;
            this.button9.Text = "反映";
            this.button9.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button9, "変更したログ設定を今すぐ反映します");
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.textBox8);
            this.groupBox10.Controls.Add(this.button23);
            this.groupBox10.Controls.Add(this.button24);
            this.groupBox10.Controls.Add(this.label3);
            this.groupBox10.Controls.Add(this.textBox6);
            this.groupBox10.Location = new System.Drawing.Point(6, 38);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(660, 80);
            this.groupBox10.TabIndex = 2;
            this.groupBox10.Text = "ログファイル";
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(10, 22);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(440, 19);
            this.textBox8.TabIndex = 0;
            this.textBox8.Text = "FileCompBackup.log";
            // 
            // button23
            // 
            this.button23.Location = new System.Drawing.Point(456, 20);
            this.button23.Name = "button23";
            this.button23.Size = new System.Drawing.Size(90, 24);
            this.button23.TabIndex = 1;
            this.button23.Text = "参照…";
            this.button23.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button23, "ログファイルを選択します");
            // 
            // button24
            // 
            this.button24.Location = new System.Drawing.Point(552, 20);
            this.button24.Name = "button24";
            this.button24.Size = new System.Drawing.Size(98, 24);
            this.button24.TabIndex = 2;
            this.button24.Text = "開く";
            this.button24.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button24, "ログファイルを開きます");
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "最大ログ数";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(94, 50);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(100, 19);
            this.textBox6.TabIndex = 4;
            this.textBox6.Text = "500";
            this.textBox6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.label4);
            this.groupBox30.Controls.Add(this.numericUpDown2);
            this.groupBox30.Controls.Add(this.label14);
            this.groupBox30.Location = new System.Drawing.Point(6, 124);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(326, 110);
            this.groupBox30.TabIndex = 3;
            this.groupBox30.Text = "ログレベル";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "ログレベル";
            // 
            // numericUpDown2
            // 
            this.numericUpDown2.Location = new System.Drawing.Point(84, 22);
            this.numericUpDown2.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown2.Name = "numericUpDown2";
            this.numericUpDown2.Size = new System.Drawing.Size(50, 19);
            this.numericUpDown2.TabIndex = 1;
            this.numericUpDown2.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = false;
            this.label14.Location = new System.Drawing.Point(10, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(306, 56);
            this.label14.TabIndex = 2;
            this.label14.Text = "";
            // 
            // groupBox32
            // 
            this.groupBox32.Controls.Add(this.label17);
            this.groupBox32.Controls.Add(this.comboBox3);
            this.groupBox32.Location = new System.Drawing.Point(340, 124);
            this.groupBox32.Name = "groupBox32";
            this.groupBox32.Size = new System.Drawing.Size(326, 60);
            this.groupBox32.TabIndex = 4;
            this.groupBox32.Text = "文字コード";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 27);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(65, 12);
            this.label17.TabIndex = 0;
            this.label17.Text = "文字コード";
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(84, 23);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(230, 20);
            this.comboBox3.TabIndex = 1;
            // 
            // checkBox17
            // 
            this.checkBox17.AutoSize = true;
            this.checkBox17.Location = new System.Drawing.Point(12, 244);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(258, 16);
            this.checkBox17.TabIndex = 5;
            this.checkBox17.Text = "旧ログファイルを残す";
            this.checkBox17.UseVisualStyleBackColor = true;
            // 
            // groupBox33
            // 
            this.groupBox33.Controls.Add(this.radioButton24);
            this.groupBox33.Controls.Add(this.radioButton25);
            this.groupBox33.Controls.Add(this.groupBox34);
            this.groupBox33.Controls.Add(this.groupBox11);
            this.groupBox33.Controls.Add(this.groupBox35);
            this.groupBox33.Enabled = false;
            this.groupBox33.Location = new System.Drawing.Point(6, 266);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(660, 196);
            this.groupBox33.TabIndex = 6;
            this.groupBox33.Text = "旧ログファイルの名前";
            // 
            // radioButton24
            // 
            this.radioButton24.AutoSize = true;
            this.radioButton24.Checked = true;
            this.radioButton24.Location = new System.Drawing.Point(10, 24);
            this.radioButton24.Name = "radioButton24";
            this.radioButton24.Size = new System.Drawing.Size(126, 16);
            this.radioButton24.TabIndex = 0;
            this.radioButton24.TabStop = true;
            this.radioButton24.Text = "日時を付けない";
            this.radioButton24.UseVisualStyleBackColor = true;
            // 
            // radioButton25
            // 
            this.radioButton25.AutoSize = true;
            this.radioButton25.Location = new System.Drawing.Point(10, 50);
            this.radioButton25.Name = "radioButton25";
            this.radioButton25.Size = new System.Drawing.Size(114, 16);
            this.radioButton25.TabIndex = 1;
            this.radioButton25.Text = "日時を付ける";
            this.radioButton25.UseVisualStyleBackColor = true;
            // 
            // groupBox34
            // 
            this.groupBox34.Controls.Add(this.label5);
            this.groupBox34.Controls.Add(this.textBox5);
            this.groupBox34.Enabled = false;
            this.groupBox34.Location = new System.Drawing.Point(156, 14);
            this.groupBox34.Name = "groupBox34";
            this.groupBox34.Size = new System.Drawing.Size(160, 58);
            this.groupBox34.TabIndex = 2;
            this.groupBox34.Text = "日時付きの旧ログ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 27);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "残す数";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(60, 24);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(80, 19);
            this.toolTip1.SetToolTip(this.textBox5, "0：無制限");
            this.textBox5.TabIndex = 1;
            this.textBox5.Text = "0";
            this.textBox5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.radioButton28);
            this.groupBox11.Controls.Add(this.radioButton29);
            this.groupBox11.Controls.Add(this.radioButton30);
            this.groupBox11.Location = new System.Drawing.Point(10, 82);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(306, 100);
            this.groupBox11.TabIndex = 3;
            this.groupBox11.Text = "付加位置";
            // 
            // radioButton28
            // 
            this.radioButton28.AutoSize = true;
            this.radioButton28.Checked = true;
            this.radioButton28.Location = new System.Drawing.Point(10, 22);
            this.radioButton28.Name = "radioButton28";
            this.radioButton28.Size = new System.Drawing.Size(90, 16);
            this.radioButton28.TabIndex = 0;
            this.radioButton28.TabStop = true;
            this.radioButton28.Text = "拡張子の後ろ";
            this.radioButton28.UseVisualStyleBackColor = true;
            // 
            // radioButton29
            // 
            this.radioButton29.AutoSize = true;
            this.radioButton29.Location = new System.Drawing.Point(10, 46);
            this.radioButton29.Name = "radioButton29";
            this.radioButton29.Size = new System.Drawing.Size(102, 16);
            this.radioButton29.TabIndex = 1;
            this.radioButton29.Text = "ファイル名の前";
            this.radioButton29.UseVisualStyleBackColor = true;
            // 
            // radioButton30
            // 
            this.radioButton30.AutoSize = true;
            this.radioButton30.Location = new System.Drawing.Point(10, 70);
            this.radioButton30.Name = "radioButton30";
            this.radioButton30.Size = new System.Drawing.Size(108, 16);
            this.radioButton30.TabIndex = 2;
            this.radioButton30.Text = "ファイル名の後ろ";
            this.radioButton30.UseVisualStyleBackColor = true;
            // 
            // groupBox35
            // 
            this.groupBox35.Controls.Add(this.radioButton26);
            this.groupBox35.Controls.Add(this.radioButton27);
            this.groupBox35.Controls.Add(this.label18);
            this.groupBox35.Controls.Add(this.textBox13);
            this.groupBox35.Location = new System.Drawing.Point(328, 14);
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Size = new System.Drawing.Size(322, 168);
            this.groupBox35.TabIndex = 4;
            this.groupBox35.Text = "付け加える文字列";
            // 
            // radioButton26
            // 
            this.radioButton26.AutoSize = true;
            this.radioButton26.Checked = true;
            this.radioButton26.Location = new System.Drawing.Point(10, 24);
            this.radioButton26.Name = "radioButton26";
            this.radioButton26.Size = new System.Drawing.Size(150, 16);
            this.radioButton26.TabIndex = 0;
            this.radioButton26.TabStop = true;
            this.radioButton26.Text = "同名があれば上書きする";
            this.radioButton26.UseVisualStyleBackColor = true;
            // 
            // radioButton27
            // 
            this.radioButton27.AutoSize = true;
            this.radioButton27.Location = new System.Drawing.Point(10, 50);
            this.radioButton27.Name = "radioButton27";
            this.radioButton27.Size = new System.Drawing.Size(150, 16);
            this.radioButton27.TabIndex = 1;
            this.radioButton27.Text = "同名があれば連番を付ける";
            this.radioButton27.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 82);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 12);
            this.label18.TabIndex = 2;
            this.label18.Text = "文字列（空なら「_old」）";
            // 
            // textBox13
            // 
            this.textBox13.Location = new System.Drawing.Point(10, 100);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new System.Drawing.Size(300, 19);
            this.textBox13.TabIndex = 3;
            this.textBox13.Text = "";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.listView1);
            this.tabPage4.Controls.Add(this.button19);
            this.tabPage4.Controls.Add(this.button20);
            this.tabPage4.Controls.Add(this.groupBox17);
            this.tabPage4.Controls.Add(this.groupBox13);
            this.tabPage4.Controls.Add(this.groupBox27);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(680, 526);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "定期バックアップ";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12});
            this.listView1.CheckBoxes = true;
            this.listView1.ContextMenuStrip = this.contextMenuStrip2;
            this.listView1.FullRowSelect = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(6, 6);
            this.listView1.MultiSelect = true;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(624, 112);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.toolTip1.SetToolTip(this.listView1, "右クリックでメニューを表示します");
            // 
            // button19
            // 
            this.button19.Location = new System.Drawing.Point(636, 6);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(30, 30);
            this.button19.TabIndex = 1;
            this.button19.Text = "↑";
            this.button19.UseVisualStyleBackColor = true;
            // 
            // button20
            // 
            this.button20.Location = new System.Drawing.Point(636, 42);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(30, 30);
            this.button20.TabIndex = 2;
            this.button20.Text = "↓";
            this.button20.UseVisualStyleBackColor = true;
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.label6);
            this.groupBox17.Controls.Add(this.textBox11);
            this.groupBox17.Controls.Add(this.button13);
            this.groupBox17.Controls.Add(this.button15);
            this.groupBox17.Controls.Add(this.label7);
            this.groupBox17.Controls.Add(this.textBox12);
            this.groupBox17.Controls.Add(this.button14);
            this.groupBox17.Controls.Add(this.button16);
            this.groupBox17.Controls.Add(this.groupBox19);
            this.groupBox17.Controls.Add(this.groupBox22);
            this.groupBox17.Controls.Add(this.groupBox21);
            this.groupBox17.Controls.Add(this.button11);
            this.groupBox17.Controls.Add(this.button21);
            this.groupBox17.Controls.Add(this.button12);
            this.groupBox17.Controls.Add(this.groupBox20);
            this.groupBox17.Location = new System.Drawing.Point(6, 122);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(660, 222);
            this.groupBox17.TabIndex = 3;
            this.groupBox17.Text = "定期バックアップ設定の編集";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "バックアップ元";
            // 
            // textBox11
            // 
            this.textBox11.AllowDrop = true;
            this.textBox11.Location = new System.Drawing.Point(94, 20);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new System.Drawing.Size(364, 19);
            this.textBox11.TabIndex = 1;
            this.textBox11.Text = "";
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(464, 17);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(62, 24);
            this.button13.TabIndex = 2;
            this.button13.Text = "参照…";
            this.button13.UseVisualStyleBackColor = true;
            // 
            // button15
            // 
            this.button15.Location = new System.Drawing.Point(532, 17);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(120, 24);
            this.button15.TabIndex = 3;
            this.button15.Text = "その他タブから取込";
            this.button15.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button15, "「その他」タブのバックアップ元・先を取り込みます");
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "バックアップ先";
            // 
            // textBox12
            // 
            this.textBox12.AllowDrop = true;
            this.textBox12.Location = new System.Drawing.Point(94, 46);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new System.Drawing.Size(364, 19);
            this.textBox12.TabIndex = 5;
            this.textBox12.Text = "";
            // 
            // button14
            // 
            this.button14.Location = new System.Drawing.Point(464, 43);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(62, 24);
            this.button14.TabIndex = 6;
            this.button14.Text = "参照…";
            this.button14.UseVisualStyleBackColor = true;
            // 
            // button16
            // 
            this.button16.Location = new System.Drawing.Point(532, 43);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(120, 24);
            this.button16.TabIndex = 7;
            this.button16.Text = "メイン画面から取込";
            this.button16.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button16, "メイン画面のバックアップ元・先を取り込みます");
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.radioButton16);
            this.groupBox19.Controls.Add(this.radioButton15);
            this.groupBox19.Controls.Add(this.radioButton17);
            this.groupBox19.Controls.Add(this.groupBox28);
            this.groupBox19.Location = new System.Drawing.Point(8, 72);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(262, 100);
            this.groupBox19.TabIndex = 8;
            this.groupBox19.Text = "タイミング";
            // 
            // radioButton16
            // 
            this.radioButton16.AutoSize = true;
            this.radioButton16.Checked = true;
            this.radioButton16.Location = new System.Drawing.Point(10, 22);
            this.radioButton16.Name = "radioButton16";
            this.radioButton16.Size = new System.Drawing.Size(48, 16);
            this.radioButton16.TabIndex = 0;
            this.radioButton16.TabStop = true;
            this.radioButton16.Text = "周期";
            this.radioButton16.UseVisualStyleBackColor = true;
            // 
            // radioButton15
            // 
            this.radioButton15.AutoSize = true;
            this.radioButton15.Location = new System.Drawing.Point(10, 46);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Size = new System.Drawing.Size(60, 16);
            this.radioButton15.TabIndex = 1;
            this.radioButton15.Text = "起動後";
            this.radioButton15.UseVisualStyleBackColor = true;
            // 
            // radioButton17
            // 
            this.radioButton17.AutoSize = true;
            this.radioButton17.Location = new System.Drawing.Point(10, 70);
            this.radioButton17.Name = "radioButton17";
            this.radioButton17.Size = new System.Drawing.Size(102, 16);
            this.radioButton17.TabIndex = 2;
            this.radioButton17.Text = "ドライブ認識時";
            this.radioButton17.UseVisualStyleBackColor = true;
            // 
            // groupBox28
            // 
            this.groupBox28.Controls.Add(this.label12);
            this.groupBox28.Controls.Add(this.textBox10);
            this.groupBox28.Controls.Add(this.comboBox1);
            this.groupBox28.Location = new System.Drawing.Point(120, 14);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(134, 54);
            this.groupBox28.TabIndex = 3;
            this.groupBox28.Text = "実行間隔";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "毎";
            // 
            // textBox10
            // 
            this.textBox10.Location = new System.Drawing.Point(26, 22);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new System.Drawing.Size(46, 19);
            this.textBox10.TabIndex = 1;
            this.textBox10.Text = "1";
            this.textBox10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(78, 22);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(50, 20);
            this.comboBox1.TabIndex = 2;
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.radioButton20);
            this.groupBox22.Controls.Add(this.radioButton21);
            this.groupBox22.Controls.Add(this.radioButton33);
            this.groupBox22.Controls.Add(this.radioButton34);
            this.groupBox22.Location = new System.Drawing.Point(276, 72);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(126, 100);
            this.groupBox22.TabIndex = 9;
            this.groupBox22.Text = "動作";
            // 
            // radioButton20
            // 
            this.radioButton20.AutoSize = true;
            this.radioButton20.Checked = true;
            this.radioButton20.Location = new System.Drawing.Point(10, 16);
            this.radioButton20.Name = "radioButton20";
            this.radioButton20.Size = new System.Drawing.Size(78, 18);
            this.radioButton20.TabIndex = 0;
            this.radioButton20.TabStop = true;
            this.radioButton20.Text = "コピーのみ";
            this.radioButton20.UseVisualStyleBackColor = true;
            // 
            // radioButton21
            // 
            this.radioButton21.AutoSize = true;
            this.radioButton21.Location = new System.Drawing.Point(10, 36);
            this.radioButton21.Name = "radioButton21";
            this.radioButton21.Size = new System.Drawing.Size(90, 18);
            this.radioButton21.TabIndex = 1;
            this.radioButton21.Text = "コピー＆削除";
            this.radioButton21.UseVisualStyleBackColor = true;
            // 
            // radioButton33
            // 
            this.radioButton33.AutoSize = true;
            this.radioButton33.Location = new System.Drawing.Point(10, 56);
            this.radioButton33.Name = "radioButton33";
            this.radioButton33.Size = new System.Drawing.Size(72, 18);
            this.radioButton33.TabIndex = 2;
            this.radioButton33.Text = "移動のみ";
            this.radioButton33.UseVisualStyleBackColor = true;
            // 
            // radioButton34
            // 
            this.radioButton34.AutoSize = true;
            this.radioButton34.Location = new System.Drawing.Point(10, 76);
            this.radioButton34.Name = "radioButton34";
            this.radioButton34.Size = new System.Drawing.Size(84, 18);
            this.radioButton34.TabIndex = 3;
            this.radioButton34.Text = "移動＆削除";
            this.radioButton34.UseVisualStyleBackColor = true;
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.radioButton18);
            this.groupBox21.Controls.Add(this.radioButton19);
            this.groupBox21.Location = new System.Drawing.Point(408, 72);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(136, 100);
            this.groupBox21.TabIndex = 10;
            this.groupBox21.Text = "実行確認";
            // 
            // radioButton18
            // 
            this.radioButton18.AutoSize = true;
            this.radioButton18.Checked = true;
            this.radioButton18.Location = new System.Drawing.Point(10, 22);
            this.radioButton18.Name = "radioButton18";
            this.radioButton18.Size = new System.Drawing.Size(78, 16);
            this.radioButton18.TabIndex = 0;
            this.radioButton18.TabStop = true;
            this.radioButton18.Text = "確認しない";
            this.radioButton18.UseVisualStyleBackColor = true;
            // 
            // radioButton19
            // 
            this.radioButton19.AutoSize = true;
            this.radioButton19.Location = new System.Drawing.Point(10, 46);
            this.radioButton19.Name = "radioButton19";
            this.radioButton19.Size = new System.Drawing.Size(114, 16);
            this.radioButton19.TabIndex = 1;
            this.radioButton19.Text = "実行前に確認する";
            this.radioButton19.UseVisualStyleBackColor = true;
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(552, 78);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(100, 26);
            this.button11.TabIndex = 11;
            this.button11.Text = "追加";
            this.button11.UseVisualStyleBackColor = true;
            // 
            // button21
            // 
            this.button21.Enabled = false;
            this.button21.Location = new System.Drawing.Point(552, 110);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(100, 26);
            this.button21.TabIndex = 12;
            this.button21.Text = "上書き";
            this.button21.UseVisualStyleBackColor = true;
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(552, 142);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(100, 26);
            this.button12.TabIndex = 13;
            this.button12.Text = "削除";
            this.button12.UseVisualStyleBackColor = true;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.checkBox15);
            this.groupBox20.Controls.Add(this.radioButton31);
            this.groupBox20.Controls.Add(this.radioButton32);
            this.groupBox20.Location = new System.Drawing.Point(8, 174);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(644, 42);
            this.groupBox20.TabIndex = 14;
            this.groupBox20.Text = "ドライブの特定";
            // 
            // checkBox15
            // 
            this.checkBox15.AutoSize = true;
            this.checkBox15.Location = new System.Drawing.Point(10, 18);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(186, 16);
            this.checkBox15.TabIndex = 0;
            this.checkBox15.Text = "ドライブを識別情報で特定する";
            this.checkBox15.UseVisualStyleBackColor = true;
            // 
            // radioButton31
            // 
            this.radioButton31.AutoSize = true;
            this.radioButton31.Checked = true;
            this.radioButton31.Enabled = false;
            this.radioButton31.Location = new System.Drawing.Point(260, 18);
            this.radioButton31.Name = "radioButton31";
            this.radioButton31.Size = new System.Drawing.Size(90, 16);
            this.radioButton31.TabIndex = 1;
            this.radioButton31.TabStop = true;
            this.radioButton31.Text = "シリアル番号";
            this.radioButton31.UseVisualStyleBackColor = true;
            // 
            // radioButton32
            // 
            this.radioButton32.AutoSize = true;
            this.radioButton32.Enabled = false;
            this.radioButton32.Location = new System.Drawing.Point(400, 18);
            this.radioButton32.Name = "radioButton32";
            this.radioButton32.Size = new System.Drawing.Size(114, 16);
            this.radioButton32.TabIndex = 2;
            this.radioButton32.Text = "ボリュームラベル";
            this.radioButton32.UseVisualStyleBackColor = true;
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.button17);
            this.groupBox13.Controls.Add(this.button18);
            this.groupBox13.Controls.Add(this.groupBox23);
            this.groupBox13.Controls.Add(this.groupBox18);
            this.groupBox13.Controls.Add(this.checkBox9);
            this.groupBox13.Controls.Add(this.groupBox24);
            this.groupBox13.Controls.Add(this.groupBox25);
            this.groupBox13.Location = new System.Drawing.Point(6, 348);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(440, 162);
            this.groupBox13.TabIndex = 4;
            this.groupBox13.Text = "定期バックアップ監視";
            // 
            // button17
            // 
            this.button17.Location = new System.Drawing.Point(10, 20);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(64, 26);
            this.button17.TabIndex = 0;
            this.button17.Text = "開始";
            this.button17.UseVisualStyleBackColor = true;
            // 
            // button18
            // 
            this.button18.Enabled = false;
            this.button18.Location = new System.Drawing.Point(78, 20);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(64, 26);
            this.button18.TabIndex = 1;
            this.button18.Text = "停止";
            this.button18.UseVisualStyleBackColor = true;
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.label8);
            this.groupBox23.Location = new System.Drawing.Point(148, 10);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(90, 40);
            this.groupBox23.TabIndex = 2;
            this.groupBox23.Text = "状態";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 18);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "停止中";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.radioButton13);
            this.groupBox18.Controls.Add(this.radioButton14);
            this.groupBox18.Location = new System.Drawing.Point(246, 10);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(186, 64);
            this.groupBox18.TabIndex = 3;
            this.groupBox18.Text = "実行対象";
            // 
            // radioButton13
            // 
            this.radioButton13.AutoSize = true;
            this.radioButton13.Checked = true;
            this.radioButton13.Location = new System.Drawing.Point(10, 18);
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.Size = new System.Drawing.Size(84, 16);
            this.radioButton13.TabIndex = 0;
            this.radioButton13.TabStop = true;
            this.radioButton13.Text = "すべて実行";
            this.radioButton13.UseVisualStyleBackColor = true;
            // 
            // radioButton14
            // 
            this.radioButton14.AutoSize = true;
            this.radioButton14.Location = new System.Drawing.Point(10, 40);
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.Size = new System.Drawing.Size(150, 16);
            this.radioButton14.TabIndex = 1;
            this.radioButton14.Text = "チェックした行のみ実行";
            this.radioButton14.UseVisualStyleBackColor = true;
            // 
            // checkBox9
            // 
            this.checkBox9.AutoSize = true;
            this.checkBox9.Location = new System.Drawing.Point(12, 56);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(126, 16);
            this.checkBox9.TabIndex = 4;
            this.checkBox9.Text = "起動時に自動実行する";
            this.checkBox9.UseVisualStyleBackColor = true;
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.checkBox14);
            this.groupBox24.Controls.Add(this.label13);
            this.groupBox24.Location = new System.Drawing.Point(10, 78);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(210, 78);
            this.groupBox24.TabIndex = 5;
            this.groupBox24.Text = "定期実行時の表示";
            // 
            // checkBox14
            // 
            this.checkBox14.AutoSize = true;
            this.checkBox14.Location = new System.Drawing.Point(8, 20);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(174, 16);
            this.checkBox14.TabIndex = 0;
            this.checkBox14.Text = "定期実行時に結果を表示する";
            this.checkBox14.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(26, 46);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(113, 12);
            this.label13.TabIndex = 1;
            this.label13.Text = "（前回の結果はクリア）";
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.checkBox10);
            this.groupBox25.Controls.Add(this.checkBox18);
            this.groupBox25.Location = new System.Drawing.Point(226, 78);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(206, 78);
            this.groupBox25.TabIndex = 6;
            this.groupBox25.Text = "タイマー";
            // 
            // checkBox10
            // 
            this.checkBox10.AutoSize = true;
            this.checkBox10.Location = new System.Drawing.Point(8, 20);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(174, 16);
            this.checkBox10.TabIndex = 0;
            this.checkBox10.Text = "終了時にタイマーをリセット";
            this.checkBox10.UseVisualStyleBackColor = true;
            // 
            // checkBox18
            // 
            this.checkBox18.AutoSize = true;
            this.checkBox18.Location = new System.Drawing.Point(8, 46);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(162, 16);
            this.checkBox18.TabIndex = 1;
            this.checkBox18.Text = "開始時に経過時間をクリア";
            this.checkBox18.UseVisualStyleBackColor = true;
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.panel1);
            this.groupBox27.Controls.Add(this.label11);
            this.groupBox27.Location = new System.Drawing.Point(452, 348);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(214, 162);
            this.groupBox27.TabIndex = 5;
            this.groupBox27.Text = "履歴";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label10);
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.ContextMenuStrip = this.contextMenuStrip2;
            this.panel1.Location = new System.Drawing.Point(8, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 118);
            this.panel1.TabIndex = 0;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ContextMenuStrip = this.contextMenuStrip2;
            this.label10.Location = new System.Drawing.Point(2, 2);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(0, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 142);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(125, 12);
            this.label11.TabIndex = 1;
            this.label11.Text = "右クリックで履歴をクリア";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.groupBox1);
            this.tabPage5.Controls.Add(this.groupBox2);
            this.tabPage5.Controls.Add(this.button4);
            this.tabPage5.Controls.Add(this.button10);
            this.tabPage5.Controls.Add(this.groupBox3);
            this.tabPage5.Controls.Add(this.groupBox31);
            this.tabPage5.Controls.Add(this.groupBox26);
            this.tabPage5.Controls.Add(this.groupBox14);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(680, 526);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "その他";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(660, 54);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.Text = "バックアップ元";
            // 
            // textBox1
            // 
            this.textBox1.AllowDrop = true;
            this.textBox1.Location = new System.Drawing.Point(10, 22);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(560, 19);
            this.textBox1.TabIndex = 0;
            this.textBox1.Text = "";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(578, 19);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 24);
            this.button2.TabIndex = 1;
            this.button2.Text = "参照…";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBox2);
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Location = new System.Drawing.Point(6, 64);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(660, 54);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.Text = "バックアップ先";
            // 
            // textBox2
            // 
            this.textBox2.AllowDrop = true;
            this.textBox2.Location = new System.Drawing.Point(10, 22);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(560, 19);
            this.textBox2.TabIndex = 0;
            this.textBox2.Text = "";
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(578, 19);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(72, 24);
            this.button3.TabIndex = 1;
            this.button3.Text = "参照…";
            this.button3.UseVisualStyleBackColor = true;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(6, 124);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(160, 28);
            this.button4.TabIndex = 2;
            this.button4.Text = "メイン画面から取得";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(172, 124);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(160, 28);
            this.button10.TabIndex = 3;
            this.button10.Text = "メイン画面へ設定";
            this.button10.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBox4);
            this.groupBox3.Controls.Add(this.textBox4);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Location = new System.Drawing.Point(6, 160);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(326, 58);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.Text = "スリープ防止（間隔は秒で指定）";
            // 
            // checkBox4
            // 
            this.checkBox4.AutoSize = true;
            this.checkBox4.Location = new System.Drawing.Point(10, 26);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(126, 16);
            this.checkBox4.TabIndex = 0;
            this.checkBox4.Text = "スリープを防止する";
            this.checkBox4.UseVisualStyleBackColor = true;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(164, 23);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(60, 19);
            this.textBox4.TabIndex = 1;
            this.textBox4.Text = "60";
            this.textBox4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolTip1.SetToolTip(this.textBox4, "スリープ防止処理の間隔（秒）");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(230, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "秒";
            // 
            // groupBox31
            // 
            this.groupBox31.Controls.Add(this.comboBox2);
            this.groupBox31.Location = new System.Drawing.Point(340, 160);
            this.groupBox31.Name = "groupBox31";
            this.groupBox31.Size = new System.Drawing.Size(326, 58);
            this.groupBox31.TabIndex = 5;
            this.groupBox31.Text = "プロセス優先度";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(10, 24);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(200, 20);
            this.comboBox2.TabIndex = 0;
            // 
            // groupBox26
            // 
            this.groupBox26.Controls.Add(this.checkBox11);
            this.groupBox26.Location = new System.Drawing.Point(6, 224);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(660, 52);
            this.groupBox26.TabIndex = 6;
            this.groupBox26.Text = "設定の保存";
            // 
            // checkBox11
            // 
            this.checkBox11.AutoSize = true;
            this.checkBox11.Location = new System.Drawing.Point(10, 22);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(246, 16);
            this.checkBox11.TabIndex = 0;
            this.checkBox11.Text = "設定を保存しない（終了時に確認しない）";
            this.checkBox11.UseVisualStyleBackColor = true;
            // 
            // groupBox14
            // 
            this.groupBox14.Controls.Add(this.radioButton1);
            this.groupBox14.Controls.Add(this.radioButton2);
            this.groupBox14.Location = new System.Drawing.Point(6, 282);
            this.groupBox14.Name = "groupBox14";
            this.groupBox14.Size = new System.Drawing.Size(326, 76);
            this.groupBox14.TabIndex = 7;
            this.groupBox14.Text = "バックアップ方式";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(10, 22);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(114, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "日時バックアップ";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(10, 46);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(114, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "時間バックアップ";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(6, 566);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(120, 28);
            this.button8.TabIndex = 1;
            this.button8.Text = "バージョン情報";
            this.button8.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(494, 566);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(96, 28);
            this.button1.TabIndex = 2;
            this.button1.Text = "保存";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button22
            // 
            this.button22.Location = new System.Drawing.Point(598, 566);
            this.button22.Name = "button22";
            this.button22.Size = new System.Drawing.Size(96, 28);
            this.button22.TabIndex = 3;
            this.button22.Text = "閉じる";
            this.button22.UseVisualStyleBackColor = true;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "バックアップ元";
            this.columnHeader2.Width = 140;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "バックアップ先";
            this.columnHeader3.Width = 140;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "タイミング";
            this.columnHeader4.Width = 70;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "動作";
            this.columnHeader5.Width = 70;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "実行確認";
            this.columnHeader6.Width = 60;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "次回（残り分）/状態";
            this.columnHeader7.Width = 110;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "元識別種別";
            this.columnHeader8.Width = 70;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "元識別情報";
            this.columnHeader9.Width = 90;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "先識別種別";
            this.columnHeader10.Width = 70;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "先識別情報";
            this.columnHeader11.Width = 90;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "コピー方法";
            this.columnHeader12.Width = 80;
            // 
            // timer1
            // 
            this.timer1.Interval = 60000;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.OverWriteToolStripMenuItem,
            this.toolStripSeparator1,
            this.ChangeToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(197, 54);
            // 
            // OverWriteToolStripMenuItem
            // 
            this.OverWriteToolStripMenuItem.Name = "OverWriteToolStripMenuItem";
            this.OverWriteToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.OverWriteToolStripMenuItem.Text = "上書き";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(193, 6);
            // 
            // ChangeToolStripMenuItem
            // 
            this.ChangeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileOnlyToolStripMenuItem,
            this.DirOnlyToolStripMenuItem,
            this.WildAddToolStripMenuItem,
            this.WildDeleteToolStripMenuItem});
            this.ChangeToolStripMenuItem.Name = "ChangeToolStripMenuItem";
            this.ChangeToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ChangeToolStripMenuItem.Text = "変換";
            // 
            // FileOnlyToolStripMenuItem
            // 
            this.FileOnlyToolStripMenuItem.Name = "FileOnlyToolStripMenuItem";
            this.FileOnlyToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.FileOnlyToolStripMenuItem.Text = "ファイル名のみにする";
            // 
            // DirOnlyToolStripMenuItem
            // 
            this.DirOnlyToolStripMenuItem.Name = "DirOnlyToolStripMenuItem";
            this.DirOnlyToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.DirOnlyToolStripMenuItem.Text = "フォルダ名のみにする";
            // 
            // WildAddToolStripMenuItem
            // 
            this.WildAddToolStripMenuItem.Name = "WildAddToolStripMenuItem";
            this.WildAddToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.WildAddToolStripMenuItem.Text = "前後に「*」を付ける";
            // 
            // WildDeleteToolStripMenuItem
            // 
            this.WildDeleteToolStripMenuItem.Name = "WildDeleteToolStripMenuItem";
            this.WildDeleteToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.WildDeleteToolStripMenuItem.Text = "「*」を外す";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.BackupExecToolStripMenuItem,
            this.BackupCancelToolStripMenuItem,
            this.toolStripSeparator2,
            this.TimerResetToolStripMenuItem,
            this.TimerSetStripMenuItem1,
            this.CopyModeToolStripMenuItem,
            this.ID_Edit_ToolStripMenuItem,
            this.toolStripSeparator3,
            this.SettingOverWriteToolStripMenuItem,
            this.SettingDeleteStripMenuItem1,
            this.toolStripSeparator4,
            this.HistoryClearToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(197, 220);
            // 
            // BackupExecToolStripMenuItem
            // 
            this.BackupExecToolStripMenuItem.Name = "BackupExecToolStripMenuItem";
            this.BackupExecToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.BackupExecToolStripMenuItem.Text = "今すぐ実行";
            // 
            // BackupCancelToolStripMenuItem
            // 
            this.BackupCancelToolStripMenuItem.Name = "BackupCancelToolStripMenuItem";
            this.BackupCancelToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.BackupCancelToolStripMenuItem.Text = "バックアップキャンセル";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(193, 6);
            // 
            // TimerResetToolStripMenuItem
            // 
            this.TimerResetToolStripMenuItem.Name = "TimerResetToolStripMenuItem";
            this.TimerResetToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.TimerResetToolStripMenuItem.Text = "タイマーリセット";
            // 
            // TimerSetStripMenuItem1
            // 
            this.TimerSetStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TimerSetStripTextBox1});
            this.TimerSetStripMenuItem1.Name = "TimerSetStripMenuItem1";
            this.TimerSetStripMenuItem1.Size = new System.Drawing.Size(196, 22);
            this.TimerSetStripMenuItem1.Text = "タイマーセット（分）";
            // 
            // TimerSetStripTextBox1
            // 
            this.TimerSetStripTextBox1.Name = "TimerSetStripTextBox1";
            this.TimerSetStripTextBox1.Size = new System.Drawing.Size(100, 19);
            this.TimerSetStripTextBox1.ToolTipText = "残り時間（分）を入力して Enter";
            // 
            // CopyModeToolStripMenuItem
            // 
            this.CopyModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripComboBox1});
            this.CopyModeToolStripMenuItem.Name = "CopyModeToolStripMenuItem";
            this.CopyModeToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.CopyModeToolStripMenuItem.Text = "コピー方法";
            // 
            // toolStripComboBox1
            // 
            this.toolStripComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBox1.Name = "toolStripComboBox1";
            this.toolStripComboBox1.Size = new System.Drawing.Size(140, 20);
            // 
            // ID_Edit_ToolStripMenuItem
            // 
            this.ID_Edit_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ID_Edit_src_ToolStripMenuItem,
            this.ID_Edit_dest_ToolStripMenuItem});
            this.ID_Edit_ToolStripMenuItem.Name = "ID_Edit_ToolStripMenuItem";
            this.ID_Edit_ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ID_Edit_ToolStripMenuItem.Text = "識別情報の編集";
            // 
            // ID_Edit_src_ToolStripMenuItem
            // 
            this.ID_Edit_src_ToolStripMenuItem.Name = "ID_Edit_src_ToolStripMenuItem";
            this.ID_Edit_src_ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ID_Edit_src_ToolStripMenuItem.Text = "バックアップ元";
            // 
            // ID_Edit_dest_ToolStripMenuItem
            // 
            this.ID_Edit_dest_ToolStripMenuItem.Name = "ID_Edit_dest_ToolStripMenuItem";
            this.ID_Edit_dest_ToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.ID_Edit_dest_ToolStripMenuItem.Text = "バックアップ先";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(193, 6);
            // 
            // SettingOverWriteToolStripMenuItem
            // 
            this.SettingOverWriteToolStripMenuItem.Name = "SettingOverWriteToolStripMenuItem";
            this.SettingOverWriteToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.SettingOverWriteToolStripMenuItem.Text = "設定上書き";
            // 
            // SettingDeleteStripMenuItem1
            // 
            this.SettingDeleteStripMenuItem1.Name = "SettingDeleteStripMenuItem1";
            this.SettingDeleteStripMenuItem1.Size = new System.Drawing.Size(196, 22);
            this.SettingDeleteStripMenuItem1.Text = "設定削除";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(193, 6);
            // 
            // HistoryClearToolStripMenuItem
            // 
            this.HistoryClearToolStripMenuItem.Name = "HistoryClearToolStripMenuItem";
            this.HistoryClearToolStripMenuItem.Size = new System.Drawing.Size(196, 22);
            this.HistoryClearToolStripMenuItem.Text = "履歴クリア";
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 600);
            this.Controls.Add(this.button22);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設定";
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
            this.groupBox14.ResumeLayout(false);
            this.groupBox14.PerformLayout();
            this.groupBox26.ResumeLayout(false);
            this.groupBox26.PerformLayout();
            this.groupBox31.ResumeLayout(false);
            this.groupBox31.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox27.ResumeLayout(false);
            this.groupBox27.PerformLayout();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.groupBox23.ResumeLayout(false);
            this.groupBox23.PerformLayout();
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBox28.ResumeLayout(false);
            this.groupBox28.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            this.groupBox17.ResumeLayout(false);
            this.groupBox17.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.groupBox35.ResumeLayout(false);
            this.groupBox35.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.groupBox34.ResumeLayout(false);
            this.groupBox34.PerformLayout();
            this.groupBox33.ResumeLayout(false);
            this.groupBox33.PerformLayout();
            this.groupBox32.ResumeLayout(false);
            this.groupBox32.PerformLayout();
            this.groupBox30.ResumeLayout(false);
            this.groupBox30.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox15.ResumeLayout(false);
            this.groupBox15.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox36.ResumeLayout(false);
            this.groupBox36.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form2_FormClosing);
            this.Shown += new System.EventHandler(this.Form2_Shown);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.button8.Click += new System.EventHandler(this.button8_Click);
            this.button9.Click += new System.EventHandler(this.button9_Click);
            this.button10.Click += new System.EventHandler(this.button10_Click);
            this.button11.Click += new System.EventHandler(this.button11_Click);
            this.button12.Click += new System.EventHandler(this.button12_Click);
            this.button13.Click += new System.EventHandler(this.button13_Click);
            this.button14.Click += new System.EventHandler(this.button14_Click);
            this.button15.Click += new System.EventHandler(this.button15_Click);
            this.button16.Click += new System.EventHandler(this.button16_Click);
            this.button17.Click += new System.EventHandler(this.button17_Click);
            this.button18.Click += new System.EventHandler(this.button18_Click);
            this.button19.Click += new System.EventHandler(this.button19_Click);
            this.button20.Click += new System.EventHandler(this.button20_Click);
            this.button21.Click += new System.EventHandler(this.button21_Click);
            this.button22.Click += new System.EventHandler(this.button22_Click);
            this.button23.Click += new System.EventHandler(this.button23_Click);
            this.button24.Click += new System.EventHandler(this.button24_Click);
            this.button25.Click += new System.EventHandler(this.button25_Click);
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            this.checkBox6.CheckedChanged += new System.EventHandler(this.comp_condition_CheckedChanged);
            this.checkBox7.CheckedChanged += new System.EventHandler(this.comp_condition_CheckedChanged);
            this.checkBox16.CheckedChanged += new System.EventHandler(this.comp_condition_CheckedChanged);
            this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            this.radioButton12.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            this.numericUpDown3.ValueChanged += new System.EventHandler(this.bufsize_Changed);
            this.radioButton11.CheckedChanged += new System.EventHandler(this.radioButton11_CheckedChanged);
            this.numericUpDown5.ValueChanged += new System.EventHandler(this.numericUpDown5_ValueChanged);
            this.checkBox12.CheckedChanged += new System.EventHandler(this.checkBox12_CheckedChanged);
            this.numericUpDown4.ValueChanged += new System.EventHandler(this.numericUpDown4_ValueChanged);
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            this.checkBox22.CheckedChanged += new System.EventHandler(this.checkBox22_CheckedChanged);
            this.textBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox3_KeyDown);
            this.textBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox1_DragDrop);
            this.textBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox1_DragEnter);
            this.textBox1.DragOver += new System.Windows.Forms.DragEventHandler(this.textBox1_DragOver);
            this.textBox2.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox2_DragDrop);
            this.textBox2.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox2_DragEnter);
            this.textBox2.DragOver += new System.Windows.Forms.DragEventHandler(this.textBox2_DragOver);
            this.textBox3.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox3_DragDrop);
            this.textBox3.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox3_DragEnter);
            this.textBox3.DragOver += new System.Windows.Forms.DragEventHandler(this.textBox3_DragOver);
            this.textBox11.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox11_DragDrop);
            this.textBox11.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox11_DragEnter);
            this.textBox11.DragOver += new System.Windows.Forms.DragEventHandler(this.textBox11_DragOver);
            this.textBox12.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBox12_DragDrop);
            this.textBox12.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBox12_DragEnter);
            this.textBox12.DragOver += new System.Windows.Forms.DragEventHandler(this.textBox12_DragOver);
            this.listBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBox1_DragDrop);
            this.listBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBox1_DragEnter);
            this.listBox1.DragOver += new System.Windows.Forms.DragEventHandler(this.listBox1_DragOver);
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            this.checkBox17.CheckedChanged += new System.EventHandler(this.checkBox17_CheckedChanged);
            this.radioButton25.CheckedChanged += new System.EventHandler(this.radioButton25_CheckedChanged);
            this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
            this.checkBox8.CheckedChanged += new System.EventHandler(this.ReflectCheck);
            this.textBox8.TextChanged += new System.EventHandler(this.ReflectCheck);
            this.textBox6.TextChanged += new System.EventHandler(this.ReflectCheck);
            this.textBox5.TextChanged += new System.EventHandler(this.ReflectCheck);
            this.textBox13.TextChanged += new System.EventHandler(this.ReflectCheck);
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.ReflectCheck);
            this.radioButton27.CheckedChanged += new System.EventHandler(this.ReflectCheck);
            this.radioButton28.CheckedChanged += new System.EventHandler(this.ReflectCheck);
            this.radioButton29.CheckedChanged += new System.EventHandler(this.ReflectCheck);
            this.radioButton30.CheckedChanged += new System.EventHandler(this.ReflectCheck);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView1.ItemChecked += (s, e) => ChangedCheck(s, e);
            this.radioButton16.CheckedChanged += new System.EventHandler(this.radioButton16_CheckedChanged);
            this.radioButton15.CheckedChanged += new System.EventHandler(this.radioButton16_CheckedChanged);
            this.radioButton17.CheckedChanged += new System.EventHandler(this.radioButton16_CheckedChanged);
            this.textBox10.TextChanged += new System.EventHandler(this.textBox10_TextChanged);
            this.checkBox15.CheckedChanged += new System.EventHandler(this.checkBox15_CheckedChanged);
            this.contextMenuStrip2.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip2_Opening);
            this.toolStripComboBox1.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            this.toolStripComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBox1_KeyDown);
            this.TimerSetStripTextBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TimerSetStripTextBox1_KeyPress);
            this.TimerSetStripTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TimerSetStripTextBox1_KeyDown);
            this.OverWriteToolStripMenuItem.Click += new System.EventHandler(this.OverWriteToolStripMenuItem_Click);
            this.FileOnlyToolStripMenuItem.Click += new System.EventHandler(this.FileOnlyToolStripMenuItem_Click);
            this.DirOnlyToolStripMenuItem.Click += new System.EventHandler(this.DirOnlyToolStripMenuItem_Click);
            this.WildAddToolStripMenuItem.Click += new System.EventHandler(this.WildAddToolStripMenuItem_Click);
            this.WildDeleteToolStripMenuItem.Click += new System.EventHandler(this.WildDeleteToolStripMenuItem_Click);
            this.TimerResetToolStripMenuItem.Click += new System.EventHandler(this.TimerResetToolStripMenuItem_Click);
            this.SettingOverWriteToolStripMenuItem.Click += new System.EventHandler(this.SettingOverWriteToolStripMenuItem_Click);
            this.BackupExecToolStripMenuItem.Click += new System.EventHandler(this.BackupExecToolStripMenuItem_Click);
            this.BackupCancelToolStripMenuItem.Click += new System.EventHandler(this.BackupCancelToolStripMenuItem_Click);
            this.HistoryClearToolStripMenuItem.Click += new System.EventHandler(this.HistoryClearToolStripMenuItem_Click);
            this.ID_Edit_ToolStripMenuItem.Click += new System.EventHandler(this.ID_Edit_ToolStripMenuItem_Click);
            this.ID_Edit_src_ToolStripMenuItem.Click += new System.EventHandler(this.ID_Edit_src_ToolStripMenuItem_Click);
            this.ID_Edit_dest_ToolStripMenuItem.Click += new System.EventHandler(this.ID_Edit_dest_ToolStripMenuItem_Click);
            this.CopyModeToolStripMenuItem.Click += new System.EventHandler(this.CopyModeToolStripMenuItem_Click);
            this.TimerSetStripMenuItem1.Click += new System.EventHandler(this.TimerSetStripMenuItem1_Click);
            this.SettingDeleteStripMenuItem1.Click += new System.EventHandler(this.SettingDeleteStripMenuItem1_Click);
            this.checkBox4.CheckedChanged += new System.EventHandler(this.sleep_setting_changed);
            this.textBox4.TextChanged += new System.EventHandler(this.sleep_setting_changed);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.textBox4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.decimal_KeyPress);
            this.textBox5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.decimal_KeyPress);
            this.textBox6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.decimal_KeyPress);
            this.textBox10.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.decimal_KeyPress);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox2.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox5.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox9.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox10.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox11.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox13.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox14.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox18.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox19.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox20.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox21.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.checkBox23.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.radioButton2.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.radioButton9.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.radioButton14.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.radioButton23.CheckedChanged += new System.EventHandler(this.ChangedCheck);
            this.numericUpDown6.ValueChanged += new System.EventHandler(this.ChangedCheck);
            this.textBox1.TextChanged += new System.EventHandler(this.ChangedCheck);
            this.textBox2.TextChanged += new System.EventHandler(this.ChangedCheck);
        }
        #endregion
    }
}
