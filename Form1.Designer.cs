namespace Ser1
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.button4 = new System.Windows.Forms.Button();
            this.testTextBox3 = new System.Windows.Forms.TextBox();
            this.infoLabel = new System.Windows.Forms.Label();
            this.button5 = new System.Windows.Forms.Button();
            this.label30 = new System.Windows.Forms.Label();
            this.ComNumber = new System.Windows.Forms.TextBox();
            this.infotext = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.GSMNW = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.label67 = new System.Windows.Forms.Label();
            this.button7 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.label72 = new System.Windows.Forms.Label();
            this.APNNAME = new System.Windows.Forms.TextBox();
            this.DSTIP = new System.Windows.Forms.TextBox();
            this.DSTPORT = new System.Windows.Forms.TextBox();
            this.label73 = new System.Windows.Forms.Label();
            this.APNUN = new System.Windows.Forms.TextBox();
            this.APNPW = new System.Windows.Forms.TextBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.SERIAL = new System.Windows.Forms.TextBox();
            this.label76 = new System.Windows.Forms.Label();
            this.label71 = new System.Windows.Forms.Label();
            this.button9 = new System.Windows.Forms.Button();
            this.GPRS_INFO = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.EMtype = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.EMprot = new System.Windows.Forms.ComboBox();
            this.EMtypeTB = new System.Windows.Forms.TextBox();
            this.EMprotTB = new System.Windows.Forms.TextBox();
            this.MONIb = new System.Windows.Forms.Button();
            this.MONPb = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.MONIv1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.MONPv1 = new System.Windows.Forms.TextBox();
            this.MONPv2 = new System.Windows.Forms.TextBox();
            this.textBox8 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.cbIsElmeter = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbTZs = new System.Windows.Forms.TextBox();
            this.tbTZm = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.ULog = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label12 = new System.Windows.Forms.Label();
            this.cbSerialPortName = new System.Windows.Forms.ComboBox();
            this.PingAddr = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.PingFreq = new System.Windows.Forms.TextBox();
            this.PingErr = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.DadatWD = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(12, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 39);
            this.button1.TabIndex = 1;
            this.button1.Text = "Connect";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(107, 7);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(93, 39);
            this.button2.TabIndex = 2;
            this.button2.Text = "Read";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(9, 263);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(78, 20);
            this.textBox1.TabIndex = 2;
            this.textBox1.Visible = false;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(107, 262);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(143, 20);
            this.textBox2.TabIndex = 3;
            this.textBox2.Visible = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(206, 7);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(90, 39);
            this.button3.TabIndex = 4;
            this.button3.Text = "Disconnect";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // button4
            // 
            this.button4.Enabled = false;
            this.button4.Location = new System.Drawing.Point(735, 155);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(53, 20);
            this.button4.TabIndex = 5;
            this.button4.Text = "test";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Visible = false;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // testTextBox3
            // 
            this.testTextBox3.Location = new System.Drawing.Point(12, 288);
            this.testTextBox3.Multiline = true;
            this.testTextBox3.Name = "testTextBox3";
            this.testTextBox3.Size = new System.Drawing.Size(409, 29);
            this.testTextBox3.TabIndex = 6;
            this.testTextBox3.Visible = false;
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new System.Drawing.Point(15, 171);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(41, 13);
            this.infoLabel.TabIndex = 7;
            this.infoLabel.Text = "infotext";
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(302, 6);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(90, 38);
            this.button5.TabIndex = 4;
            this.button5.Text = "Write";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(21, 141);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(34, 13);
            this.label30.TabIndex = 112;
            this.label30.Text = "COM:";
            // 
            // ComNumber
            // 
            this.ComNumber.Enabled = false;
            this.ComNumber.Location = new System.Drawing.Point(54, 141);
            this.ComNumber.MaxLength = 2;
            this.ComNumber.Name = "ComNumber";
            this.ComNumber.Size = new System.Drawing.Size(35, 20);
            this.ComNumber.TabIndex = 0;
            this.ComNumber.Visible = false;
            this.ComNumber.TextChanged += new System.EventHandler(this.ComNumber_TextChanged);
            this.ComNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ComNumber_KeyPress);
            // 
            // infotext
            // 
            this.infotext.AutoSize = true;
            this.infotext.Location = new System.Drawing.Point(3, 1);
            this.infotext.Name = "infotext";
            this.infotext.Size = new System.Drawing.Size(78, 13);
            this.infotext.TabIndex = 263;
            this.infotext.Text = "No Connection";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(735, 121);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(53, 25);
            this.button6.TabIndex = 280;
            this.button6.Text = "DeleteAll";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // GSMNW
            // 
            this.GSMNW.Location = new System.Drawing.Point(436, 138);
            this.GSMNW.MaxLength = 5;
            this.GSMNW.Name = "GSMNW";
            this.GSMNW.Size = new System.Drawing.Size(99, 20);
            this.GSMNW.TabIndex = 10;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(329, 141);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(104, 13);
            this.label64.TabIndex = 282;
            this.label64.Text = "MCC and MNC num.";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(541, 145);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(90, 13);
            this.label65.TabIndex = 283;
            this.label65.Text = "O2             23002";
            this.label65.Visible = false;
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(540, 127);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(90, 13);
            this.label66.TabIndex = 284;
            this.label66.Text = "T-Mobile    23001";
            this.label66.Visible = false;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(541, 161);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(89, 13);
            this.label67.TabIndex = 285;
            this.label67.Text = "Vodafone  23003";
            this.label67.Visible = false;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(735, 53);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(52, 26);
            this.button7.TabIndex = 289;
            this.button7.Text = "Load";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Visible = false;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(735, 88);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(52, 26);
            this.button8.TabIndex = 290;
            this.button8.Text = "Save";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Visible = false;
            this.button8.Click += new System.EventHandler(this.button8_Click_1);
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(351, 57);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(73, 13);
            this.label72.TabIndex = 313;
            this.label72.Text = "Destination IP";
            // 
            // APNNAME
            // 
            this.APNNAME.Location = new System.Drawing.Point(435, 26);
            this.APNNAME.Name = "APNNAME";
            this.APNNAME.Size = new System.Drawing.Size(99, 20);
            this.APNNAME.TabIndex = 5;
            // 
            // DSTIP
            // 
            this.DSTIP.Location = new System.Drawing.Point(435, 54);
            this.DSTIP.Name = "DSTIP";
            this.DSTIP.Size = new System.Drawing.Size(100, 20);
            this.DSTIP.TabIndex = 315;
            // 
            // DSTPORT
            // 
            this.DSTPORT.Location = new System.Drawing.Point(435, 78);
            this.DSTPORT.Name = "DSTPORT";
            this.DSTPORT.Size = new System.Drawing.Size(99, 20);
            this.DSTPORT.TabIndex = 8;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(351, 85);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(81, 13);
            this.label73.TabIndex = 317;
            this.label73.Text = "Destination port";
            // 
            // APNUN
            // 
            this.APNUN.Location = new System.Drawing.Point(543, 26);
            this.APNUN.Name = "APNUN";
            this.APNUN.Size = new System.Drawing.Size(95, 20);
            this.APNUN.TabIndex = 6;
            // 
            // APNPW
            // 
            this.APNPW.Location = new System.Drawing.Point(644, 27);
            this.APNPW.Name = "APNPW";
            this.APNPW.Size = new System.Drawing.Size(95, 20);
            this.APNPW.TabIndex = 7;
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(557, 10);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(57, 13);
            this.label74.TabIndex = 320;
            this.label74.Text = "UserName";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(658, 8);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(53, 13);
            this.label75.TabIndex = 321;
            this.label75.Text = "Password";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(15, 193);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(145, 20);
            this.textBox3.TabIndex = 323;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.infotext);
            this.panel1.Location = new System.Drawing.Point(208, 167);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(184, 22);
            this.panel1.TabIndex = 324;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(15, 222);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(377, 20);
            this.textBox4.TabIndex = 325;
            // 
            // SERIAL
            // 
            this.SERIAL.Location = new System.Drawing.Point(544, 78);
            this.SERIAL.Name = "SERIAL";
            this.SERIAL.Size = new System.Drawing.Size(94, 20);
            this.SERIAL.TabIndex = 9;
            this.SERIAL.Text = "9600,8N1,NONE";
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(541, 64);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(67, 13);
            this.label76.TabIndex = 327;
            this.label76.Text = "Serial values";
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(397, 30);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(32, 13);
            this.label71.TabIndex = 312;
            this.label71.Text = "APN:";
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(206, 190);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(90, 24);
            this.button9.TabIndex = 13;
            this.button9.Text = "GPRS CHK";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // GPRS_INFO
            // 
            this.GPRS_INFO.Location = new System.Drawing.Point(302, 192);
            this.GPRS_INFO.Name = "GPRS_INFO";
            this.GPRS_INFO.Size = new System.Drawing.Size(90, 20);
            this.GPRS_INFO.TabIndex = 329;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(390, 176);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 330;
            this.label1.Text = "Electric Meter";
            this.label1.Visible = false;
            // 
            // EMtype
            // 
            this.EMtype.FormattingEnabled = true;
            this.EMtype.Items.AddRange(new object[] {
            "AS1440"});
            this.EMtype.Location = new System.Drawing.Point(436, 192);
            this.EMtype.Name = "EMtype";
            this.EMtype.Size = new System.Drawing.Size(99, 21);
            this.EMtype.TabIndex = 331;
            this.EMtype.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(392, 195);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 332;
            this.label2.Text = "Type";
            this.label2.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(392, 224);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 333;
            this.label3.Text = "Protocol";
            this.label3.Visible = false;
            // 
            // EMprot
            // 
            this.EMprot.FormattingEnabled = true;
            this.EMprot.Items.AddRange(new object[] {
            "IEC1107"});
            this.EMprot.Location = new System.Drawing.Point(436, 221);
            this.EMprot.Name = "EMprot";
            this.EMprot.Size = new System.Drawing.Size(99, 21);
            this.EMprot.TabIndex = 334;
            this.EMprot.Visible = false;
            // 
            // EMtypeTB
            // 
            this.EMtypeTB.Location = new System.Drawing.Point(543, 192);
            this.EMtypeTB.Name = "EMtypeTB";
            this.EMtypeTB.Size = new System.Drawing.Size(99, 20);
            this.EMtypeTB.TabIndex = 335;
            this.EMtypeTB.Visible = false;
            // 
            // EMprotTB
            // 
            this.EMprotTB.Location = new System.Drawing.Point(543, 221);
            this.EMprotTB.Name = "EMprotTB";
            this.EMprotTB.Size = new System.Drawing.Size(99, 20);
            this.EMprotTB.TabIndex = 336;
            this.EMprotTB.Visible = false;
            // 
            // MONIb
            // 
            this.MONIb.Location = new System.Drawing.Point(12, 59);
            this.MONIb.Name = "MONIb";
            this.MONIb.Size = new System.Drawing.Size(91, 39);
            this.MONIb.TabIndex = 11;
            this.MONIb.Text = "Signal Strength Current Cell";
            this.MONIb.UseVisualStyleBackColor = true;
            this.MONIb.Click += new System.EventHandler(this.MONIb_Click);
            // 
            // MONPb
            // 
            this.MONPb.Location = new System.Drawing.Point(109, 59);
            this.MONPb.Name = "MONPb";
            this.MONPb.Size = new System.Drawing.Size(91, 39);
            this.MONPb.TabIndex = 12;
            this.MONPb.Text = "Signal Strength Neighbour Cell";
            this.MONPb.UseVisualStyleBackColor = true;
            this.MONPb.Click += new System.EventHandler(this.MONPb_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(212, 66);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 339;
            this.label4.Text = "Local Cell";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(317, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 13);
            this.label5.TabIndex = 340;
            this.label5.Text = "dBm";
            // 
            // MONIv1
            // 
            this.MONIv1.Location = new System.Drawing.Point(280, 61);
            this.MONIv1.Name = "MONIv1";
            this.MONIv1.Size = new System.Drawing.Size(30, 20);
            this.MONIv1.TabIndex = 341;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(212, 92);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(58, 13);
            this.label6.TabIndex = 342;
            this.label6.Text = "Neigh. Cell";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(317, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(28, 13);
            this.label7.TabIndex = 343;
            this.label7.Text = "dBm";
            // 
            // MONPv1
            // 
            this.MONPv1.Location = new System.Drawing.Point(280, 89);
            this.MONPv1.Name = "MONPv1";
            this.MONPv1.Size = new System.Drawing.Size(30, 20);
            this.MONPv1.TabIndex = 344;
            // 
            // MONPv2
            // 
            this.MONPv2.Location = new System.Drawing.Point(280, 112);
            this.MONPv2.Name = "MONPv2";
            this.MONPv2.Size = new System.Drawing.Size(30, 20);
            this.MONPv2.TabIndex = 345;
            // 
            // textBox8
            // 
            this.textBox8.Location = new System.Drawing.Point(280, 141);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new System.Drawing.Size(112, 20);
            this.textBox8.TabIndex = 346;
            this.textBox8.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(317, 119);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(28, 13);
            this.label8.TabIndex = 347;
            this.label8.Text = "dBm";
            // 
            // cbIsElmeter
            // 
            this.cbIsElmeter.AutoSize = true;
            this.cbIsElmeter.Location = new System.Drawing.Point(24, 110);
            this.cbIsElmeter.Name = "cbIsElmeter";
            this.cbIsElmeter.Size = new System.Drawing.Size(83, 17);
            this.cbIsElmeter.TabIndex = 348;
            this.cbIsElmeter.Text = "Electr.Meter";
            this.cbIsElmeter.UseVisualStyleBackColor = true;
            this.cbIsElmeter.Visible = false;
            this.cbIsElmeter.CheckedChanged += new System.EventHandler(this.cbIsElmeter_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(658, 195);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(40, 13);
            this.label9.TabIndex = 349;
            this.label9.Text = "Srv TZ";
            this.label9.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(656, 222);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(51, 13);
            this.label10.TabIndex = 350;
            this.label10.Text = "Meter TZ";
            this.label10.Visible = false;
            // 
            // tbTZs
            // 
            this.tbTZs.Location = new System.Drawing.Point(726, 189);
            this.tbTZs.Name = "tbTZs";
            this.tbTZs.Size = new System.Drawing.Size(43, 20);
            this.tbTZs.TabIndex = 351;
            this.tbTZs.Text = "1";
            this.tbTZs.Visible = false;
            this.tbTZs.TextChanged += new System.EventHandler(this.tbTZs_TextChanged);
            this.tbTZs.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTZs_KeyPress);
            // 
            // tbTZm
            // 
            this.tbTZm.Location = new System.Drawing.Point(726, 221);
            this.tbTZm.Name = "tbTZm";
            this.tbTZm.Size = new System.Drawing.Size(43, 20);
            this.tbTZm.TabIndex = 352;
            this.tbTZm.Text = "2";
            this.tbTZm.Visible = false;
            this.tbTZm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbTZm_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(397, 5);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(33, 13);
            this.label11.TabIndex = 353;
            this.label11.Text = "ULog";
            this.label11.Visible = false;
            // 
            // ULog
            // 
            this.ULog.AutoSize = true;
            this.ULog.Location = new System.Drawing.Point(436, 5);
            this.ULog.Name = "ULog";
            this.ULog.Size = new System.Drawing.Size(15, 14);
            this.ULog.TabIndex = 354;
            this.ULog.UseVisualStyleBackColor = true;
            this.ULog.Visible = false;
            this.ULog.CheckedChanged += new System.EventHandler(this.ULog_CheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(630, 185);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(169, 70);
            this.pictureBox1.TabIndex = 355;
            this.pictureBox1.TabStop = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(544, 105);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(112, 13);
            this.label12.TabIndex = 356;
            this.label12.Text = "E.g.: 9600,7E1,NONE";
            // 
            // cbSerialPortName
            // 
            this.cbSerialPortName.CausesValidation = false;
            this.cbSerialPortName.FormattingEnabled = true;
            this.cbSerialPortName.Location = new System.Drawing.Point(52, 136);
            this.cbSerialPortName.Margin = new System.Windows.Forms.Padding(2);
            this.cbSerialPortName.MaxDropDownItems = 20;
            this.cbSerialPortName.Name = "cbSerialPortName";
            this.cbSerialPortName.Size = new System.Drawing.Size(92, 21);
            this.cbSerialPortName.TabIndex = 0;
            this.cbSerialPortName.SelectedIndexChanged += new System.EventHandler(this.cbSerialPortName_SelectedIndexChanged);
            // 
            // PingAddr
            // 
            this.PingAddr.Location = new System.Drawing.Point(436, 161);
            this.PingAddr.Name = "PingAddr";
            this.PingAddr.Size = new System.Drawing.Size(100, 20);
            this.PingAddr.TabIndex = 357;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(400, 167);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(33, 13);
            this.label13.TabIndex = 358;
            this.label13.Text = "PING";
            // 
            // PingFreq
            // 
            this.PingFreq.Location = new System.Drawing.Point(585, 161);
            this.PingFreq.Name = "PingFreq";
            this.PingFreq.Size = new System.Drawing.Size(29, 20);
            this.PingFreq.TabIndex = 359;
            this.PingFreq.Text = "120";
            // 
            // PingErr
            // 
            this.PingErr.Location = new System.Drawing.Point(644, 161);
            this.PingErr.Name = "PingErr";
            this.PingErr.Size = new System.Drawing.Size(32, 20);
            this.PingErr.TabIndex = 360;
            this.PingErr.Text = "3";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(542, 164);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 13);
            this.label14.TabIndex = 361;
            this.label14.Text = "Period.";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(615, 164);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(23, 13);
            this.label15.TabIndex = 362;
            this.label15.Text = "Err.";
            // 
            // DadatWD
            // 
            this.DadatWD.Location = new System.Drawing.Point(437, 185);
            this.DadatWD.Name = "DadatWD";
            this.DadatWD.Size = new System.Drawing.Size(100, 20);
            this.DadatWD.TabIndex = 363;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(390, 189);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(47, 13);
            this.label16.TabIndex = 364;
            this.label16.Text = "DataWd";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(801, 264);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.DadatWD);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.PingErr);
            this.Controls.Add(this.PingFreq);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.PingAddr);
            this.Controls.Add(this.cbSerialPortName);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ULog);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tbTZm);
            this.Controls.Add(this.tbTZs);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.cbIsElmeter);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBox8);
            this.Controls.Add(this.MONPv2);
            this.Controls.Add(this.MONPv1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.MONIv1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.MONPb);
            this.Controls.Add(this.MONIb);
            this.Controls.Add(this.EMprotTB);
            this.Controls.Add(this.EMtypeTB);
            this.Controls.Add(this.EMprot);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.EMtype);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GPRS_INFO);
            this.Controls.Add(this.button9);
            this.Controls.Add(this.label76);
            this.Controls.Add(this.SERIAL);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label75);
            this.Controls.Add(this.label74);
            this.Controls.Add(this.APNPW);
            this.Controls.Add(this.APNUN);
            this.Controls.Add(this.label73);
            this.Controls.Add(this.DSTPORT);
            this.Controls.Add(this.DSTIP);
            this.Controls.Add(this.APNNAME);
            this.Controls.Add(this.label72);
            this.Controls.Add(this.label71);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.label67);
            this.Controls.Add(this.label66);
            this.Controls.Add(this.label65);
            this.Controls.Add(this.label64);
            this.Controls.Add(this.GSMNW);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.ComNumber);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.testTextBox3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(809, 291);
            this.MinimumSize = new System.Drawing.Size(809, 291);
            this.Name = "Form1";
            this.Text = "Modem Configurator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.TextBox testTextBox3;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox ComNumber;
        public System.Windows.Forms.Label infotext;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.TextBox GSMNW;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox APNNAME;
        private System.Windows.Forms.TextBox DSTIP;
        private System.Windows.Forms.TextBox DSTPORT;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.TextBox APNUN;
        private System.Windows.Forms.TextBox APNPW;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox SERIAL;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.TextBox GPRS_INFO;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox EMtype;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox EMprot;
        private System.Windows.Forms.TextBox EMtypeTB;
        private System.Windows.Forms.TextBox EMprotTB;
        private System.Windows.Forms.Button MONIb;
        private System.Windows.Forms.Button MONPb;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox MONIv1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox MONPv1;
        private System.Windows.Forms.TextBox MONPv2;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.CheckBox cbIsElmeter;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbTZs;
        private System.Windows.Forms.TextBox tbTZm;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox ULog;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbSerialPortName;
        private System.Windows.Forms.TextBox PingAddr;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox PingFreq;
        private System.Windows.Forms.TextBox PingErr;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox DadatWD;
        private System.Windows.Forms.Label label16;
    }
}
