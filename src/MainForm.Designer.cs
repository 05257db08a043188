public sealed partial class MainForm
{
	/// <summary>
	/// Required method for Designer support - do not modify
	/// </summary>
	private void InitializeComponent()
	{
		this.txtOutputFile = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.label3 = new System.Windows.Forms.Label();
		this.txtInputFile = new System.Windows.Forms.TextBox();
		this.lblOrigWidth = new System.Windows.Forms.Label();
		this.lblOrigHeight = new System.Windows.Forms.Label();
		this.lblOrigLen = new System.Windows.Forms.Label();
		this.chkOverride = new System.Windows.Forms.CheckBox();
		this.chkIncludePalette = new System.Windows.Forms.CheckBox();
		this.lblPaletteMsg = new System.Windows.Forms.Label();
		this.btnOutputFileBrowse = new System.Windows.Forms.Button();
		this.btnCovertAndLaunch = new System.Windows.Forms.Button();
		this.uvLighting = new System.Windows.Forms.RadioButton();
		this.uvLighting2 = new System.Windows.Forms.RadioButton();
		this.uvLighting3 = new System.Windows.Forms.RadioButton();
		this.groupBox1 = new System.Windows.Forms.GroupBox();
		this.groupBox2 = new System.Windows.Forms.GroupBox();
		this.label4 = new System.Windows.Forms.Label();
		this.txtThumbWidth = new System.Windows.Forms.TextBox();
		this.txtThumbHeight = new System.Windows.Forms.TextBox();
		this.radioButton1 = new System.Windows.Forms.RadioButton();
		this.radioButton2 = new System.Windows.Forms.RadioButton();
		this.radioButton3 = new System.Windows.Forms.RadioButton();
		this.radioButton4 = new System.Windows.Forms.RadioButton();
		this.radioButton5 = new System.Windows.Forms.RadioButton();
		this.radioButton6 = new System.Windows.Forms.RadioButton();
		this.chkTransparentBottomLeftPixel = new System.Windows.Forms.CheckBox();
		this.chkTransparentBottomRightPixel = new System.Windows.Forms.CheckBox();
		this.chkAutoShade = new System.Windows.Forms.CheckBox();
		this.radioButton8 = new System.Windows.Forms.RadioButton();
		this.radioButton9 = new System.Windows.Forms.RadioButton();
		this.radioButton10 = new System.Windows.Forms.RadioButton();
		this.radioButton11 = new System.Windows.Forms.RadioButton();
		this.picBox = new System.Windows.Forms.PictureBox();
		this.radioButtonMatchLineLen = new System.Windows.Forms.RadioButton();
		this.groupBox1.SuspendLayout();
		this.groupBox2.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
		this.SuspendLayout();
		// 
		// label3
		// 
		this.label3.AutoSize = true;
		this.label3.Location = new System.Drawing.Point(12, 15);
		this.label3.Name = "label3";
		this.label3.Size = new System.Drawing.Size(100, 13);
		this.label3.TabIndex = 0;
		this.label3.Text = "label3";
		// 
		// txtInputFile
		// 
		this.txtInputFile.Location = new System.Drawing.Point(120, 12);
		this.txtInputFile.Name = "txtInputFile";
		this.txtInputFile.Size = new System.Drawing.Size(330, 20);
		this.txtInputFile.TabIndex = 1;
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new System.Drawing.Point(12, 41);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(100, 13);
		this.label2.TabIndex = 2;
		this.label2.Text = "label2";
		// 
		// txtOutputFile
		// 
		this.txtOutputFile.Location = new System.Drawing.Point(120, 38);
		this.txtOutputFile.Name = "txtOutputFile";
		this.txtOutputFile.Size = new System.Drawing.Size(330, 20);
		this.txtOutputFile.TabIndex = 3;
		// 
		// btnOutputFileBrowse
		// 
		this.btnOutputFileBrowse.Location = new System.Drawing.Point(456, 36);
		this.btnOutputFileBrowse.Name = "btnOutputFileBrowse";
		this.btnOutputFileBrowse.Size = new System.Drawing.Size(75, 23);
		this.btnOutputFileBrowse.TabIndex = 4;
		this.btnOutputFileBrowse.Text = "btnOutputFileBrowse";
		this.btnOutputFileBrowse.UseVisualStyleBackColor = true;
		// 
		// lblOrigWidth
		// 
		this.lblOrigWidth.AutoSize = true;
		this.lblOrigWidth.Location = new System.Drawing.Point(12, 67);
		this.lblOrigWidth.Name = "lblOrigWidth";
		this.lblOrigWidth.Size = new System.Drawing.Size(120, 13);
		this.lblOrigWidth.TabIndex = 5;
		this.lblOrigWidth.Text = "lblOrigWidth";
		// 
		// lblOrigHeight
		// 
		this.lblOrigHeight.AutoSize = true;
		this.lblOrigHeight.Location = new System.Drawing.Point(140, 67);
		this.lblOrigHeight.Name = "lblOrigHeight";
		this.lblOrigHeight.Size = new System.Drawing.Size(120, 13);
		this.lblOrigHeight.TabIndex = 6;
		this.lblOrigHeight.Text = "lblOrigHeight";
		// 
		// lblOrigLen
		// 
		this.lblOrigLen.AutoSize = true;
		this.lblOrigLen.Location = new System.Drawing.Point(268, 67);
		this.lblOrigLen.Name = "lblOrigLen";
		this.lblOrigLen.Size = new System.Drawing.Size(120, 13);
		this.lblOrigLen.TabIndex = 7;
		this.lblOrigLen.Text = "lblOrigLen";
		// 
		// groupBox1
		// 
		this.groupBox1.Controls.Add(this.uvLighting);
		this.groupBox1.Controls.Add(this.uvLighting2);
		this.groupBox1.Controls.Add(this.uvLighting3);
		this.groupBox1.Location = new System.Drawing.Point(12, 90);
		this.groupBox1.Name = "groupBox1";
		this.groupBox1.Size = new System.Drawing.Size(200, 95);
		this.groupBox1.TabIndex = 8;
		this.groupBox1.TabStop = false;
		this.groupBox1.Text = "groupBox1";
		// 
		// uvLighting
		// 
		this.uvLighting.AutoSize = true;
		this.uvLighting.Location = new System.Drawing.Point(10, 20);
		this.uvLighting.Name = "uvLighting";
		this.uvLighting.Size = new System.Drawing.Size(180, 17);
		this.uvLighting.TabIndex = 9;
		this.uvLighting.Text = "uvLighting";
		this.uvLighting.UseVisualStyleBackColor = true;
		// 
		// uvLighting2
		// 
		this.uvLighting2.AutoSize = true;
		this.uvLighting2.Location = new System.Drawing.Point(10, 43);
		this.uvLighting2.Name = "uvLighting2";
		this.uvLighting2.Size = new System.Drawing.Size(180, 17);
		this.uvLighting2.TabIndex = 10;
		this.uvLighting2.Text = "uvLighting2";
		this.uvLighting2.UseVisualStyleBackColor = true;
		// 
		// uvLighting3
		// 
		this.uvLighting3.AutoSize = true;
		this.uvLighting3.Location = new System.Drawing.Point(10, 66);
		this.uvLighting3.Name = "uvLighting3";
		this.uvLighting3.Size = new System.Drawing.Size(180, 17);
		this.uvLighting3.TabIndex = 11;
		this.uvLighting3.Text = "uvLighting3";
		this.uvLighting3.UseVisualStyleBackColor = true;
		// 
		// groupBox2
		// 
		this.groupBox2.Controls.Add(this.label4);
		this.groupBox2.Controls.Add(this.txtThumbWidth);
		this.groupBox2.Controls.Add(this.txtThumbHeight);
		this.groupBox2.Controls.Add(this.radioButton1);
		this.groupBox2.Controls.Add(this.radioButton2);
		this.groupBox2.Controls.Add(this.radioButton3);
		this.groupBox2.Controls.Add(this.radioButton4);
		this.groupBox2.Controls.Add(this.radioButton5);
		this.groupBox2.Controls.Add(this.radioButton6);
		this.groupBox2.Controls.Add(this.radioButton8);
		this.groupBox2.Controls.Add(this.radioButton9);
		this.groupBox2.Controls.Add(this.radioButton10);
		this.groupBox2.Controls.Add(this.radioButton11);
		this.groupBox2.Controls.Add(this.radioButtonMatchLineLen);
		this.groupBox2.Location = new System.Drawing.Point(220, 90);
		this.groupBox2.Name = "groupBox2";
		this.groupBox2.Size = new System.Drawing.Size(311, 190);
		this.groupBox2.TabIndex = 12;
		this.groupBox2.TabStop = false;
		this.groupBox2.Text = "groupBox2";
		// 
		// label4
		// 
		this.label4.AutoSize = true;
		this.label4.Location = new System.Drawing.Point(10, 22);
		this.label4.Name = "label4";
		this.label4.Size = new System.Drawing.Size(80, 13);
		this.label4.TabIndex = 13;
		this.label4.Text = "label4";
		// 
		// txtThumbWidth
		// 
		this.txtThumbWidth.Location = new System.Drawing.Point(100, 19);
		this.txtThumbWidth.Name = "txtThumbWidth";
		this.txtThumbWidth.Size = new System.Drawing.Size(60, 20);
		this.txtThumbWidth.TabIndex = 14;
		// 
		// txtThumbHeight
		// 
		this.txtThumbHeight.Location = new System.Drawing.Point(170, 19);
		this.txtThumbHeight.Name = "txtThumbHeight";
		this.txtThumbHeight.Size = new System.Drawing.Size(60, 20);
		this.txtThumbHeight.TabIndex = 15;
		// 
		// radioButton1
		// 
		this.radioButton1.AutoSize = true;
		this.radioButton1.Location = new System.Drawing.Point(10, 48);
		this.radioButton1.Name = "radioButton1";
		this.radioButton1.Size = new System.Drawing.Size(140, 17);
		this.radioButton1.TabIndex = 16;
		this.radioButton1.Text = "radioButton1";
		this.radioButton1.UseVisualStyleBackColor = true;
		// 
		// radioButton2
		// 
		this.radioButton2.AutoSize = true;
		this.radioButton2.Location = new System.Drawing.Point(10, 71);
		this.radioButton2.Name = "radioButton2";
		this.radioButton2.Size = new System.Drawing.Size(140, 17);
		this.radioButton2.TabIndex = 17;
		this.radioButton2.Text = "radioButton2";
		this.radioButton2.UseVisualStyleBackColor = true;
		// 
		// radioButton3
		// 
		this.radioButton3.AutoSize = true;
		this.radioButton3.Location = new System.Drawing.Point(10, 94);
		this.radioButton3.Name = "radioButton3";
		this.radioButton3.Size = new System.Drawing.Size(140, 17);
		this.radioButton3.TabIndex = 18;
		this.radioButton3.Text = "radioButton3";
		this.radioButton3.UseVisualStyleBackColor = true;
		// 
		// radioButton4
		// 
		this.radioButton4.AutoSize = true;
		this.radioButton4.Location = new System.Drawing.Point(10, 117);
		this.radioButton4.Name = "radioButton4";
		this.radioButton4.Size = new System.Drawing.Size(140, 17);
		this.radioButton4.TabIndex = 19;
		this.radioButton4.Text = "radioButton4";
		this.radioButton4.UseVisualStyleBackColor = true;
		// 
		// radioButton5
		// 
		this.radioButton5.AutoSize = true;
		this.radioButton5.Location = new System.Drawing.Point(10, 140);
		this.radioButton5.Name = "radioButton5";
		this.radioButton5.Size = new System.Drawing.Size(140, 17);
		this.radioButton5.TabIndex = 20;
		this.radioButton5.Text = "radioButton5";
		this.radioButton5.UseVisualStyleBackColor = true;
		// 
		// radioButton6
		// 
		this.radioButton6.AutoSize = true;
		this.radioButton6.Location = new System.Drawing.Point(10, 163);
		this.radioButton6.Name = "radioButton6";
		this.radioButton6.Size = new System.Drawing.Size(140, 17);
		this.radioButton6.TabIndex = 21;
		this.radioButton6.Text = "radioButton6";
		this.radioButton6.UseVisualStyleBackColor = true;
		// 
		// radioButton8
		// 
		this.radioButton8.AutoSize = true;
		this.radioButton8.Location = new System.Drawing.Point(160, 48);
		this.radioButton8.Name = "radioButton8";
		this.radioButton8.Size = new System.Drawing.Size(140, 17);
		this.radioButton8.TabIndex = 22;
		this.radioButton8.Text = "radioButton8";
		this.radioButton8.UseVisualStyleBackColor = true;
		// 
		// radioButton9
		// 
		this.radioButton9.AutoSize = true;
		this.radioButton9.Location = new System.Drawing.Point(160, 71);
		this.radioButton9.Name = "radioButton9";
		this.radioButton9.Size = new System.Drawing.Size(140, 17);
		this.radioButton9.TabIndex = 23;
		this.radioButton9.Text = "radioButton9";
		this.radioButton9.UseVisualStyleBackColor = true;
		// 
		// radioButton10
		// 
		this.radioButton10.AutoSize = true;
		this.radioButton10.Location = new System.Drawing.Point(160, 94);
		this.radioButton10.Name = "radioButton10";
		this.radioButton10.Size = new System.Drawing.Size(140, 17);
		this.radioButton10.TabIndex = 24;
		this.radioButton10.Text = "radioButton10";
		this.radioButton10.UseVisualStyleBackColor = true;
		// 
		// radioButton11
		// 
		this.radioButton11.AutoSize = true;
		this.radioButton11.Location = new System.Drawing.Point(160, 117);
		this.radioButton11.Name = "radioButton11";
		this.radioButton11.Size = new System.Drawing.Size(140, 17);
		this.radioButton11.TabIndex = 25;
		this.radioButton11.Text = "radioButton11";
		this.radioButton11.UseVisualStyleBackColor = true;
		// 
		// radioButtonMatchLineLen
		// 
		this.radioButtonMatchLineLen.AutoSize = true;
		this.radioButtonMatchLineLen.Location = new System.Drawing.Point(160, 140);
		this.radioButtonMatchLineLen.Name = "radioButtonMatchLineLen";
		this.radioButtonMatchLineLen.Size = new System.Drawing.Size(140, 17);
		this.radioButtonMatchLineLen.TabIndex = 26;
		this.radioButtonMatchLineLen.Text = "radioButtonMatchLineLen";
		this.radioButtonMatchLineLen.UseVisualStyleBackColor = true;
		// 
		// chkOverride
		// 
		this.chkOverride.AutoSize = true;
		this.chkOverride.Location = new System.Drawing.Point(12, 195);
		this.chkOverride.Name = "chkOverride";
		this.chkOverride.Size = new System.Drawing.Size(200, 17);
		this.chkOverride.TabIndex = 27;
		this.chkOverride.Text = "chkOverride";
		this.chkOverride.UseVisualStyleBackColor = true;
		// 
		// chkIncludePalette
		// 
		this.chkIncludePalette.AutoSize = true;
		this.chkIncludePalette.Location = new System.Drawing.Point(12, 218);
		this.chkIncludePalette.Name = "chkIncludePalette";
		this.chkIncludePalette.Size = new System.Drawing.Size(200, 17);
		this.chkIncludePalette.TabIndex = 28;
		this.chkIncludePalette.Text = "chkIncludePalette";
		this.chkIncludePalette.UseVisualStyleBackColor = true;
		// 
		// lblPaletteMsg
		// 
		this.lblPaletteMsg.AutoSize = true;
		this.lblPaletteMsg.Location = new System.Drawing.Point(30, 238);
		this.lblPaletteMsg.Name = "lblPaletteMsg";
		this.lblPaletteMsg.Size = new System.Drawing.Size(180, 13);
		this.lblPaletteMsg.TabIndex = 29;
		this.lblPaletteMsg.Text = "lblPaletteMsg";
		// 
		// chkTransparentBottomLeftPixel
		// 
		this.chkTransparentBottomLeftPixel.AutoSize = true;
		this.chkTransparentBottomLeftPixel.Location = new System.Drawing.Point(12, 258);
		this.chkTransparentBottomLeftPixel.Name = "chkTransparentBottomLeftPixel";
		this.chkTransparentBottomLeftPixel.Size = new System.Drawing.Size(200, 17);
		this.chkTransparentBottomLeftPixel.TabIndex = 30;
		this.chkTransparentBottomLeftPixel.Text = "chkTransparentBottomLeftPixel";
		this.chkTransparentBottomLeftPixel.UseVisualStyleBackColor = true;
		// 
		// chkTransparentBottomRightPixel
		// 
		this.chkTransparentBottomRightPixel.AutoSize = true;
		this.chkTransparentBottomRightPixel.Location = new System.Drawing.Point(12, 281);
		this.chkTransparentBottomRightPixel.Name = "chkTransparentBottomRightPixel";
		this.chkTransparentBottomRightPixel.Size = new System.Drawing.Size(200, 17);
		this.chkTransparentBottomRightPixel.TabIndex = 31;
		this.chkTransparentBottomRightPixel.Text = "chkTransparentBottomRightPixel";
		this.chkTransparentBottomRightPixel.UseVisualStyleBackColor = true;
		// 
		// chkAutoShade
		// 
		this.chkAutoShade.AutoSize = true;
		this.chkAutoShade.Location = new System.Drawing.Point(12, 304);
		this.chkAutoShade.Name = "chkAutoShade";
		this.chkAutoShade.Size = new System.Drawing.Size(200, 17);
		this.chkAutoShade.TabIndex = 32;
		this.chkAutoShade.Text = "chkAutoShade";
		this.chkAutoShade.UseVisualStyleBackColor = true;
		// 
		// picBox
		// 
		this.picBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.picBox.Location = new System.Drawing.Point(220, 290);
		this.picBox.Name = "picBox";
		this.picBox.Size = new System.Drawing.Size(128, 128);
		this.picBox.TabIndex = 33;
		this.picBox.TabStop = false;
		// 
		// btnCovertAndLaunch
		// 
		this.btnCovertAndLaunch.Location = new System.Drawing.Point(406, 395);
		this.btnCovertAndLaunch.Name = "btnCovertAndLaunch";
		this.btnCovertAndLaunch.Size = new System.Drawing.Size(125, 23);
		this.btnCovertAndLaunch.TabIndex = 34;
		this.btnCovertAndLaunch.Text = "btnCovertAndLaunch";
		this.btnCovertAndLaunch.UseVisualStyleBackColor = true;
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(543, 430);
		this.Controls.Add(this.btnCovertAndLaunch);
		this.Controls.Add(this.picBox);
		this.Controls.Add(this.chkAutoShade);
		this.Controls.Add(this.chkTransparentBottomRightPixel);
		this.Controls.Add(this.chkTransparentBottomLeftPixel);
		this.Controls.Add(this.lblPaletteMsg);
		this.Controls.Add(this.chkIncludePalette);
		this.Controls.Add(this.chkOverride);
		this.Controls.Add(this.groupBox2);
		this.Controls.Add(this.groupBox1);
		this.Controls.Add(this.lblOrigLen);
		this.Controls.Add(this.lblOrigHeight);
		this.Controls.Add(this.lblOrigWidth);
		this.Controls.Add(this.btnOutputFileBrowse);
		this.Controls.Add(this.txtOutputFile);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.txtInputFile);
		this.Controls.Add(this.label3);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.MaximizeBox = false;
		this.Name = "MainForm";
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		this.Text = "MainForm";
		this.groupBox1.ResumeLayout(false);
		this.groupBox1.PerformLayout();
		this.groupBox2.ResumeLayout(false);
		this.groupBox2.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
