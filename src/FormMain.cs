/*
 * Provides a window where the user picks text, font, fill styles, colours and output format,
 * previews the rendered picture and writes it to disk. Font and colour choices are stored on the
 * shared TextImage object as soon as each dialog closes. Text, fill types, gradient modes, hatch
 * styles and image type are copied from the controls only when Generate is clicked. Generate and
 * Save each call TextImage.Generate, which returns a MemoryStream of encoded image bytes: the
 * preview wraps that stream in a Bitmap, and Save copies its bytes into the chosen file. The
 * combo-box and checkbox handlers only show, hide or enable the secondary colour and transparency
 * controls.
 */
namespace TextImageGenerator
{
	using System.IO;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The single settings object shared by every handler; it lives as long as the form, so
		/// values set by earlier clicks persist until something overwrites them.
		/// </summary>
		private TextImage ti;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.PictureBox picArea;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox chkbxTransparent;
		private System.Windows.Forms.Button btnSetFont;
		private System.Windows.Forms.Button btnSetFontColor;
		private System.Windows.Forms.Button btnSetBackgroundColor;
		private System.Windows.Forms.Label lblFontColor;
		private System.Windows.Forms.Label lblBackgroundColor;
		private System.Windows.Forms.Label lblFont;
		private System.Windows.Forms.ComboBox cmbBGStyle;
		private System.Windows.Forms.Label lblFontColor2;
		private System.Windows.Forms.Button btnSetFontColor2;
		private System.Windows.Forms.ComboBox cmbFontFill;
		private System.Windows.Forms.ComboBox cmbImageType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblBackgroundColor2;
		private System.Windows.Forms.Button btnSetBackgroundColor2;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
    
		public FormMain()
		{
			// Must run first, because every control field stays null until this call creates the
			// controls.
			InitializeComponent();
		
			// Starting renderer settings; the second colours start equal to the first ones until
			// the user picks new ones.
			ti = new TextImage();
			ti.Font = new Font("Arial",10.0f);
			ti.FontColor = Color.Black;
			ti.BackgroundColor = Color.White;
			ti.FontColor2 = Color.Black;
			ti.BackgroundColor2 = Color.White;
		
			// Each swatch label shows one colour on ti through its BackColor, and the colour
			// handlers below keep each pair in step.
			this.lblFontColor.BackColor = ti.FontColor;
			this.lblBackgroundColor.BackColor = ti.BackgroundColor;
			this.lblFontColor2.BackColor = ti.FontColor2;
			this.lblBackgroundColor2.BackColor = ti.BackgroundColor2;
			// Written by hand to match the Font created above. If the default font changes, this
			// text must change with it, since the label is otherwise rebuilt only after the font
			// dialog returns OK.
			this.lblFont.Text = "Arial, 10pt";
			// Because the combo box is a DropDownList, assigning Text selects the matching item
			// and raises SelectedIndexChanged. The explicit Visible settings that follow hide the
			// second colour controls either way.
			this.cmbFontFill.Text = "Solid";
			this.lblFontColor2.Visible = false;
			this.btnSetFontColor2.Visible = false;
			this.cmbBGStyle.Text = "Solid";			
			this.lblBackgroundColor2.Visible = false;
			this.btnSetBackgroundColor2.Visible = false;
			// Selecting PNG also runs cmbImageType_SelectedIndexChanged, which keeps the
			// transparency box hidden.
			this.cmbImageType.Text = "PNG";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit Dispose; the base call then tears
			// down the form and its controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnGenerate = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.picArea = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.chkbxTransparent = new System.Windows.Forms.CheckBox();
			this.btnSetFont = new System.Windows.Forms.Button();
			this.btnSetFontColor = new System.Windows.Forms.Button();
			this.btnSetBackgroundColor = new System.Windows.Forms.Button();
			this.lblFontColor = new System.Windows.Forms.Label();
			this.lblBackgroundColor = new System.Windows.Forms.Label();
			this.lblFont = new System.Windows.Forms.Label();
			this.cmbBGStyle = new System.Windows.Forms.ComboBox();
			this.lblFontColor2 = new System.Windows.Forms.Label();
			this.btnSetFontColor2 = new System.Windows.Forms.Button();
			this.cmbFontFill = new System.Windows.Forms.ComboBox();
			this.cmbImageType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lblBackgroundColor2 = new System.Windows.Forms.Label();
			this.btnSetBackgroundColor2 = new System.Windows.Forms.Button();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.picArea)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnGenerate
			// 
			this.btnGenerate.Location = new System.Drawing.Point(484, 178);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(75, 23);
			this.btnGenerate.TabIndex = 0;
			this.btnGenerate.Text = "Generate";
			this.btnGenerate.UseVisualStyleBackColor = true;
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(565, 178);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// picArea
			// 
			this.picArea.Enabled = false;
			this.picArea.Location = new System.Drawing.Point(0, 207);
			this.picArea.Name = "picArea";
			this.picArea.Size = new System.Drawing.Size(640, 360);
			this.picArea.TabIndex = 2;
			this.picArea.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 34);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(28, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "Text";
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(45, 31);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(227, 20);
			this.txtText.TabIndex = 4;
			this.txtText.Text = "Hello World";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(28, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Font";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(5, 88);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(31, 13);
			this.label6.TabIndex = 12;
			this.label6.Text = "Color";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(365, 95);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(92, 13);
			this.label7.TabIndex = 14;
			this.label7.Text = "Background Color";
			// 
			// chkbxTransparent
			// 
			this.chkbxTransparent.AutoSize = true;
			this.chkbxTransparent.Location = new System.Drawing.Point(375, 122);
			this.chkbxTransparent.Name = "chkbxTransparent";
			this.chkbxTransparent.Size = new System.Drawing.Size(83, 17);
			this.chkbxTransparent.TabIndex = 16;
			this.chkbxTransparent.Text = "Transparent";
			this.chkbxTransparent.UseVisualStyleBackColor = true;
			this.chkbxTransparent.Visible = false;
			this.chkbxTransparent.CheckedChanged += new System.EventHandler(this.chkbxTransparent_CheckedChanged);
			// 
			// btnSetFont
			// 
			this.btnSetFont.Location = new System.Drawing.Point(45, 56);
			this.btnSetFont.Name = "btnSetFont";
			this.btnSetFont.Size = new System.Drawing.Size(55, 23);
			this.btnSetFont.TabIndex = 18;
			this.btnSetFont.Text = "Set Font";
			this.btnSetFont.UseVisualStyleBackColor = true;
			this.btnSetFont.Click += new System.EventHandler(this.btnSetFont_Click);
			// 
			// btnSetFontColor
			// 
			this.btnSetFontColor.Location = new System.Drawing.Point(66, 112);
			this.btnSetFontColor.Name = "btnSetFontColor";
			this.btnSetFontColor.Size = new System.Drawing.Size(75, 23);
			this.btnSetFontColor.TabIndex = 19;
			this.btnSetFontColor.Text = "Set Color";
			this.btnSetFontColor.UseVisualStyleBackColor = true;
			this.btnSetFontColor.Click += new System.EventHandler(this.btnSetFontColor_Click);
			// 
			// btnSetBackgroundColor
			// 
			this.btnSetBackgroundColor.Location = new System.Drawing.Point(485, 119);
			this.btnSetBackgroundColor.Name = "btnSetBackgroundColor";
			this.btnSetBackgroundColor.Size = new System.Drawing.Size(75, 23);
			this.btnSetBackgroundColor.TabIndex = 20;
			this.btnSetBackgroundColor.Text = "Set Color";
			this.btnSetBackgroundColor.UseVisualStyleBackColor = true;
			this.btnSetBackgroundColor.Click += new System.EventHandler(this.btnSetBackgroundColor_Click);
			// 
			// lblFontColor
			// 
			this.lblFontColor.AutoSize = true;
			this.lblFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblFontColor.Location = new System.Drawing.Point(45, 117);
			this.lblFontColor.MaximumSize = new System.Drawing.Size(15, 15);
			this.lblFontColor.MinimumSize = new System.Drawing.Size(15, 15);
			this.lblFontColor.Name = "lblFontColor";
			this.lblFontColor.Size = new System.Drawing.Size(15, 15);
			this.lblFontColor.TabIndex = 21;
			this.lblFontColor.Click += new System.EventHandler(this.lblFontColor_Click);
			// 
			// lblBackgroundColor
			// 
			this.lblBackgroundColor.AutoSize = true;
			this.lblBackgroundColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblBackgroundColor.Location = new System.Drawing.Point(463, 124);
			this.lblBackgroundColor.MaximumSize = new System.Drawing.Size(15, 15);
			this.lblBackgroundColor.MinimumSize = new System.Drawing.Size(15, 15);
			this.lblBackgroundColor.Name = "lblBackgroundColor";
			this.lblBackgroundColor.Size = new System.Drawing.Size(15, 15);
			this.lblBackgroundColor.TabIndex = 22;
			this.lblBackgroundColor.Click += new System.EventHandler(this.lblBackgroundColor_Click);
			// 
			// lblFont
			// 
			this.lblFont.AutoSize = true;
			this.lblFont.Location = new System.Drawing.Point(106, 61);
			this.lblFont.Name = "lblFont";
			this.lblFont.Size = new System.Drawing.Size(97, 13);
			this.lblFont.TabIndex = 23;
			this.lblFont.Text = "[Please select font]";
			// 
			// cmbBGStyle
			// 
			this.cmbBGStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbBGStyle.FormattingEnabled = true;
			this.cmbBGStyle.Items.AddRange(new object[] {
            "Solid",
            "Gradient-Horizontal",
            "Gradient-Vertical",
            "Gradient-BackwardDiagonal",
            "Gradient-ForwardDiagonal",
            "Hatch-BackwardDiagonal",
            "Hatch-Cross",
            "Hatch-DashedHorizontal",
            "Hatch-DashedVertical",
            "Hatch-DashedDownwardDiagonal",
            "Hatch-DashedUpwardDiagonal",
            "Hatch-DiagonalBrick",
            "Hatch-Divot",
            "Hatch-DottedDiamond",
            "Hatch-DottedGrid",
            "Hatch-ForwardDiagonal",
            "Hatch-Horizontal",
            "Hatch-HorizontalBrick",
            "Hatch-LargeCheckerBoard",
            "Hatch-LargeConfetti",
            "Hatch-NarrowHorizontal",
            "Hatch-NarrowVertical",
            "Hatch-OutlinedDiamond",
            "Hatch-Plaid",
            "Hatch-Shingle",
            "Hatch-SmallCheckerBoard",
            "Hatch-SmallConfetti",
            "Hatch-SmallGrid",
            "Hatch-SolidDiamond",
            "Hatch-Sphere",
            "Hatch-Trellis",
            "Hatch-Vertical",
            "Hatch-Wave",
            "Hatch-Weave",
            "Hatch-ZigZag"});
			this.cmbBGStyle.Location = new System.Drawing.Point(463, 92);
			this.cmbBGStyle.Name = "cmbBGStyle";
			this.cmbBGStyle.Size = new System.Drawing.Size(164, 21);
			this.cmbBGStyle.TabIndex = 25;
			this.cmbBGStyle.SelectedIndexChanged += new System.EventHandler(this.cmbBGStyle_SelectedIndexChanged);
			// 
			// lblFontColor2
			// 
			this.lblFontColor2.AutoSize = true;
			this.lblFontColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblFontColor2.Location = new System.Drawing.Point(45, 146);
			this.lblFontColor2.MaximumSize = new System.Drawing.Size(15, 15);
			this.lblFontColor2.MinimumSize = new System.Drawing.Size(15, 15);
			this.lblFontColor2.Name = "lblFontColor2";
			this.lblFontColor2.Size = new System.Drawing.Size(15, 15);
			this.lblFontColor2.TabIndex = 27;
			this.lblFontColor2.Click += new System.EventHandler(this.lblFontColor2_Click);
			// 
			// btnSetFontColor2
			// 
			this.btnSetFontColor2.Location = new System.Drawing.Point(66, 141);
			this.btnSetFontColor2.Name = "btnSetFontColor2";
			this.btnSetFontColor2.Size = new System.Drawing.Size(75, 23);
			this.btnSetFontColor2.TabIndex = 26;
			this.btnSetFontColor2.Text = "Set Color";
			this.btnSetFontColor2.UseVisualStyleBackColor = true;
			this.btnSetFontColor2.Click += new System.EventHandler(this.btnSetFontColor2_Click);
			// 
			// cmbFontFill
			// 
			this.cmbFontFill.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFontFill.FormattingEnabled = true;
			this.cmbFontFill.Items.AddRange(new object[] {
            "Solid",
            "Gradient-Horizontal",
            "Gradient-Vertical",
            "Gradient-BackwardDiagonal",
            "Gradient-ForwardDiagonal",
            "Hatch-BackwardDiagonal",
            "Hatch-Cross",
            "Hatch-DashedHorizontal",
            "Hatch-DashedVertical",
            "Hatch-DashedDownwardDiagonal",
            "Hatch-DashedUpwardDiagonal",
            "Hatch-DiagonalBrick",
            "Hatch-Divot",
            "Hatch-DottedDiamond",
            "Hatch-DottedGrid",
            "Hatch-ForwardDiagonal",
            "Hatch-Horizontal",
            "Hatch-HorizontalBrick",
            "Hatch-LargeCheckerBoard",
            "Hatch-LargeConfetti",
            "Hatch-NarrowHorizontal",
            "Hatch-NarrowVertical",
            "Hatch-OutlinedDiamond",
            "Hatch-Plaid",
            "Hatch-Shingle",
            "Hatch-SmallCheckerBoard",
            "Hatch-SmallConfetti",
            "Hatch-SmallGrid",
            "Hatch-SolidDiamond",
            "Hatch-Sphere",
            "Hatch-Trellis",
            "Hatch-Vertical",
            "Hatch-Wave",
            "Hatch-Weave",
            "Hatch-ZigZag"});
			this.cmbFontFill.Location = new System.Drawing.Point(45, 85);
			this.cmbFontFill.Name = "cmbFontFill";
			this.cmbFontFill.Size = new System.Drawing.Size(164, 21);
			this.cmbFontFill.TabIndex = 28;
			this.cmbFontFill.SelectedIndexChanged += new System.EventHandler(this.cmbFontFill_SelectedIndexChanged);
			// 
			// cmbImageType
			// 
			this.cmbImageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbImageType.FormattingEnabled = true;
			this.cmbImageType.Items.AddRange(new object[] {
            "BMP",
            "JPG",
            "PNG"});
			this.cmbImageType.Location = new System.Drawing.Point(463, 31);
			this.cmbImageType.Name = "cmbImageType";
			this.cmbImageType.Size = new System.Drawing.Size(164, 21);
			this.cmbImageType.TabIndex = 30;
			this.cmbImageType.SelectedIndexChanged += new System.EventHandler(this.cmbImageType_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(394, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(63, 13);
			this.label3.TabIndex = 29;
			this.label3.Text = "Image Type";
			// 
			// lblBackgroundColor2
			// 
			this.lblBackgroundColor2.AutoSize = true;
			this.lblBackgroundColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblBackgroundColor2.Location = new System.Drawing.Point(464, 153);
			this.lblBackgroundColor2.MaximumSize = new System.Drawing.Size(15, 15);
			this.lblBackgroundColor2.MinimumSize = new System.Drawing.Size(15, 15);
			this.lblBackgroundColor2.Name = "lblBackgroundColor2";
			this.lblBackgroundColor2.Size = new System.Drawing.Size(15, 15);
			this.lblBackgroundColor2.TabIndex = 32;
			this.lblBackgroundColor2.Click += new System.EventHandler(this.lblBackgroundColor2_Click);
			// 
			// btnSetBackgroundColor2
			// 
			this.btnSetBackgroundColor2.Location = new System.Drawing.Point(485, 148);
			this.btnSetBackgroundColor2.Name = "btnSetBackgroundColor2";
			this.btnSetBackgroundColor2.Size = new System.Drawing.Size(75, 23);
			this.btnSetBackgroundColor2.TabIndex = 31;
			this.btnSetBackgroundColor2.Text = "Set Color";
			this.btnSetBackgroundColor2.UseVisualStyleBackColor = true;
			this.btnSetBackgroundColor2.Click += new System.EventHandler(this.btnSetBackgroundColor2_Click);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(641, 24);
			this.menuStrip1.TabIndex = 33;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "&Help";
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(641, 568);
			this.Controls.Add(this.lblBackgroundColor2);
			this.Controls.Add(this.btnSetBackgroundColor2);
			this.Controls.Add(this.cmbImageType);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.cmbFontFill);
			this.Controls.Add(this.lblFontColor2);
			this.Controls.Add(this.btnSetFontColor2);
			this.Controls.Add(this.cmbBGStyle);
			this.Controls.Add(this.lblFont);
			this.Controls.Add(this.lblBackgroundColor);
			this.Controls.Add(this.lblFontColor);
			this.Controls.Add(this.btnSetBackgroundColor);
			this.Controls.Add(this.btnSetFontColor);
			this.Controls.Add(this.btnSetFont);
			this.Controls.Add(this.chkbxTransparent);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.picArea);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnGenerate);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Text Image Generator";
			this.Load += new System.EventHandler(this.FormMain_Load);
			((System.ComponentModel.ISupportInitialize)(this.picArea)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FormMain_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Copies every control setting onto ti, renders it and swaps the result into the preview.
		/// Each fill type is chosen from the combo text: an exact "Solid", a "gradient" prefix, a
		/// "hatch" prefix, or anything else, which falls back to solid.
		/// </summary>
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			// The preview box starts disabled in the designer and is enabled on the first render.
			this.picArea.Enabled = true;
			
			// Surrounding whitespace is dropped, so input made only of spaces reaches the renderer
			// as an empty string.
			ti.Text = txtText.Text.Trim();

			#region font fill?
			if(this.cmbFontFill.Text == "Solid")
			{
				ti.FontFill = FontFillType.Solid;
			}
			else if(this.cmbFontFill.Text.ToLower().StartsWith("gradient"))
			{
				ti.FontFill = FontFillType.Gradient;
				// The suffix tests run in order, and each gradient item ends in exactly one of
				// these words. For example, "Gradient-ForwardDiagonal" lowercases to
				// "gradient-forwarddiagonal", fails the horizontal, vertical and backwarddiagonal
				// tests, and maps to ForwardDiagonal. If no test matches, the gradient mode from
				// an earlier click stays in effect.
				if(this.cmbFontFill.Text.ToLower().EndsWith("horizontal"))
				{
					ti.FontFillLinearGradientMode = LinearGradientMode.Horizontal;
				}
				else if(this.cmbFontFill.Text.ToLower().EndsWith("vertical"))
				{
					ti.FontFillLinearGradientMode = LinearGradientMode.Vertical;
				}
				else if(this.cmbFontFill.Text.ToLower().EndsWith("backwarddiagonal"))
				{
					ti.FontFillLinearGradientMode = LinearGradientMode.BackwardDiagonal;
				}
				else if(this.cmbFontFill.Text.ToLower().EndsWith("forwarddiagonal"))
				{
					ti.FontFillLinearGradientMode = LinearGradientMode.ForwardDiagonal;
				}
			}
			else if(this.cmbFontFill.Text.ToLower().StartsWith("hatch"))
			{
				ti.FontFill = FontFillType.Hatch;
				// Unlike the prefix tests above, these labels are matched in full and
				// case-sensitively, so each one must equal a combo item exactly.
				switch(this.cmbFontFill.Text)
				{
					case "Hatch-BackwardDiagonal":
						ti.FontFillHatchStyle = HatchStyle.BackwardDiagonal;
						break;					
					case "Hatch-Cross":
						ti.FontFillHatchStyle = HatchStyle.Cross;
						break;					
					case "Hatch-DashedHorizontal":
						ti.FontFillHatchStyle = HatchStyle.DashedHorizontal;
						break;					
					case "Hatch-DashedVertical":
						ti.FontFillHatchStyle = HatchStyle.DashedVertical;
						break;					
					case "Hatch-DiagonalBrick":
						ti.FontFillHatchStyle = HatchStyle.DiagonalBrick;
						break;					
					case "Hatch-Divot":
						ti.FontFillHatchStyle = HatchStyle.Divot;
						break;					
					case "Hatch-DashedDownwardDiagonal":
						ti.FontFillHatchStyle = HatchStyle.DashedDownwardDiagonal;
						break;
					case "Hatch-DashedUpwardDiagonal":
						ti.FontFillHatchStyle = HatchStyle.DashedUpwardDiagonal;
						break;					
					case "Hatch-DottedDiamond":
						ti.FontFillHatchStyle = HatchStyle.DottedDiamond;
						break;					
					case "Hatch-DottedGrid":
						ti.FontFillHatchStyle = HatchStyle.DottedGrid;
						break;					
					case "Hatch-ForwardDiagonal":
						ti.FontFillHatchStyle = HatchStyle.ForwardDiagonal;
						break;					
					case "Hatch-HorizontalBrick":
						ti.FontFillHatchStyle = HatchStyle.HorizontalBrick;
						break;					
					case "Hatch-Horizontal":
						ti.FontFillHatchStyle = HatchStyle.Horizontal;
						break;					
					case "Hatch-LargeCheckerBoard":
						ti.FontFillHatchStyle = HatchStyle.LargeCheckerBoard;
						break;					
					case "Hatch-LargeConfetti":
						ti.FontFillHatchStyle = HatchStyle.LargeConfetti;
						break;					
					case "Hatch-OutlinedDiamond":
						ti.FontFillHatchStyle = HatchStyle.OutlinedDiamond;
						break;					
					case "Hatch-Plaid":
						ti.FontFillHatchStyle = HatchStyle.Plaid;
						break;					
					case "Hatch-Shingle":
						ti.FontFillHatchStyle = HatchStyle.Shingle;
						break;					
					case "Hatch-SmallCheckerBoard":
						ti.FontFillHatchStyle = HatchStyle.SmallCheckerBoard;
						break;					
					case "Hatch-SmallConfetti":
						ti.FontFillHatchStyle = HatchStyle.SmallConfetti;
						break;					
					case "Hatch-SmallGrid":
						ti.FontFillHatchStyle = HatchStyle.SmallGrid;
						break;					
					case "Hatch-SolidDiamond":
						ti.FontFillHatchStyle = HatchStyle.SolidDiamond;
						break;					
					case "Hatch-Sphere":
						ti.FontFillHatchStyle = HatchStyle.Sphere;
						break;					
					case "Hatch-Trellis":
						ti.FontFillHatchStyle = HatchStyle.Trellis;
						break;					
					case "Hatch-NarrowHorizontal":
						ti.FontFillHatchStyle = HatchStyle.NarrowHorizontal;
						break;					
					case "Hatch-NarrowVertical":
						ti.FontFillHatchStyle = HatchStyle.NarrowVertical;
						break;					
					case "Hatch-Wave":
						ti.FontFillHatchStyle = HatchStyle.Wave;
						break;					
					case "Hatch-Weave":
						ti.FontFillHatchStyle = HatchStyle.Weave;
						break;					
					case "Hatch-Vertical":
						ti.FontFillHatchStyle = HatchStyle.Vertical;
						break;					
					case "Hatch-ZigZag":
						ti.FontFillHatchStyle = HatchStyle.ZigZag;
						break;
					// An unmatched hatch label leaves FontFillHatchStyle at whatever an earlier
					// click or the renderer's default set.
					default:
						break;
				}
			}
			else
			{
				// Any text that is neither "Solid" nor a gradient or hatch label is drawn solid.
				ti.FontFill = FontFillType.Solid;
			}
			#endregion

			#region background fill?
			// Uses the same decision scheme as the font fill above, applied to the background
			// properties. Both combo boxes carry the same item list, so a new style must be added
			// to both lists and to both switches.
			if(this.cmbBGStyle.Text == "Solid")
			{
				ti.BackgroundFill = BackgroundFillType.Solid;
			}
			else if(this.cmbBGStyle.Text.ToLower().StartsWith("gradient"))
			{
				ti.BackgroundFill = BackgroundFillType.Gradient;
				if(this.cmbBGStyle.Text.ToLower().EndsWith("horizontal"))
				{
					ti.BackgroundFillLinearGradientMode = LinearGradientMode.Horizontal;				
				}
				else if(this.cmbBGStyle.Text.ToLower().EndsWith("vertical"))
				{
					ti.BackgroundFillLinearGradientMode = LinearGradientMode.Vertical;
				}
				else if(this.cmbBGStyle.Text.ToLower().EndsWith("backwarddiagonal"))
				{
					ti.BackgroundFillLinearGradientMode = LinearGradientMode.BackwardDiagonal;
				}
				else if(this.cmbBGStyle.Text.ToLower().EndsWith("forwarddiagonal"))
				{
					ti.BackgroundFillLinearGradientMode = LinearGradientMode.ForwardDiagonal;
				}
			}
			else if(this.cmbBGStyle.Text.ToLower().StartsWith("hatch"))
			{
				ti.BackgroundFill = BackgroundFillType.Hatch;
				switch(this.cmbBGStyle.Text)
				{
					case "Hatch-BackwardDiagonal":
						ti.BackgroundFillHatchStyle = HatchStyle.BackwardDiagonal;
						break;					
					case "Hatch-Cross":
						ti.BackgroundFillHatchStyle = HatchStyle.Cross;
						break;					
					case "Hatch-DashedHorizontal":
						ti.BackgroundFillHatchStyle = HatchStyle.DashedHorizontal;
						break;					
					case "Hatch-DashedVertical":
						ti.BackgroundFillHatchStyle = HatchStyle.DashedVertical;
						break;					
					case "Hatch-DiagonalBrick":
						ti.BackgroundFillHatchStyle = HatchStyle.DiagonalBrick;
						break;					
					case "Hatch-Divot":
						ti.BackgroundFillHatchStyle = HatchStyle.Divot;
						break;					
					case "Hatch-DashedDownwardDiagonal":
						ti.BackgroundFillHatchStyle = HatchStyle.DashedDownwardDiagonal;
						break;
					case "Hatch-DashedUpwardDiagonal":
						ti.BackgroundFillHatchStyle = HatchStyle.DashedUpwardDiagonal;
						break;					
					case "Hatch-DottedDiamond":
						ti.BackgroundFillHatchStyle = HatchStyle.DottedDiamond;
						break;					
					case "Hatch-DottedGrid":
						ti.BackgroundFillHatchStyle = HatchStyle.DottedGrid;
						break;					
					case "Hatch-ForwardDiagonal":
						ti.BackgroundFillHatchStyle = HatchStyle.ForwardDiagonal;
						break;					
					case "Hatch-HorizontalBrick":
						ti.BackgroundFillHatchStyle = HatchStyle.HorizontalBrick;
						break;					
					case "Hatch-Horizontal":
						ti.BackgroundFillHatchStyle = HatchStyle.Horizontal;
						break;					
					case "Hatch-LargeCheckerBoard":
						ti.BackgroundFillHatchStyle = HatchStyle.LargeCheckerBoard;
						break;					
					case "Hatch-LargeConfetti":
						ti.BackgroundFillHatchStyle = HatchStyle.LargeConfetti;
						break;					
					case "Hatch-OutlinedDiamond":
						ti.BackgroundFillHatchStyle = HatchStyle.OutlinedDiamond;
						break;					
					case "Hatch-Plaid":
						ti.BackgroundFillHatchStyle = HatchStyle.Plaid;
						break;					
					case "Hatch-Shingle":
						ti.BackgroundFillHatchStyle = HatchStyle.Shingle;
						break;					
					case "Hatch-SmallCheckerBoard":
						ti.BackgroundFillHatchStyle = HatchStyle.SmallCheckerBoard;
						break;					
					case "Hatch-SmallConfetti":
						ti.BackgroundFillHatchStyle = HatchStyle.SmallConfetti;
						break;					
					case "Hatch-SmallGrid":
						ti.BackgroundFillHatchStyle = HatchStyle.SmallGrid;
						break;					
					case "Hatch-SolidDiamond":
						ti.BackgroundFillHatchStyle = HatchStyle.SolidDiamond;
						break;					
					case "Hatch-Sphere":
						ti.BackgroundFillHatchStyle = HatchStyle.Sphere;
						break;					
					case "Hatch-Trellis":
						ti.BackgroundFillHatchStyle = HatchStyle.Trellis;
						break;					
					case "Hatch-NarrowHorizontal":
						ti.BackgroundFillHatchStyle = HatchStyle.NarrowHorizontal;
						break;					
					case "Hatch-NarrowVertical":
						ti.BackgroundFillHatchStyle = HatchStyle.NarrowVertical;
						break;					
					case "Hatch-Wave":
						ti.BackgroundFillHatchStyle = HatchStyle.Wave;
						break;					
					case "Hatch-Weave":
						ti.BackgroundFillHatchStyle = HatchStyle.Weave;
						break;					
					case "Hatch-Vertical":
						ti.BackgroundFillHatchStyle = HatchStyle.Vertical;
						break;					
					case "Hatch-ZigZag":
						ti.BackgroundFillHatchStyle = HatchStyle.ZigZag;
						break;
					default:
						break;
				}
			}
			else
			{
				ti.BackgroundFill = BackgroundFillType.Solid;
			}
			#endregion

			#region image type?
			// Only the three listed labels change the output type; any other text keeps the type
			// from the previous click.
			switch(this.cmbImageType.Text)
			{
				case "BMP":
					ti.ImageType = OutputImageType.BMP;
					break;
				case "JPG":
					ti.ImageType = OutputImageType.JPG;
					break;
				case "PNG":
					ti.ImageType = OutputImageType.PNG;
					break;
				default:
					break;
			}
			#endregion

			Bitmap b;
			// Generate returns a MemoryStream. A Bitmap built from a stream needs that stream to
			// stay open for as long as the bitmap is used, so the stream is not closed here.
			b = new Bitmap(ti.Generate());
			// The previous preview is released once the new one is shown.
			Image old = picArea.Image;
			// The new image is assigned before the old one is disposed, so the PictureBox never
			// paints a disposed image.
			picArea.Image = b;
			if(old != null) old.Dispose();
			b = null;
		}

		/// <summary>
		/// Renders the current settings again and writes the encoded bytes to a file the user
		/// picks. Only values already on ti are used: the text and fill choices from the last
		/// Generate click, plus any font or colour chosen since.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog d = new SaveFileDialog();
			// The filter and default extension follow the selected image type; a label not listed
			// here leaves the dialog without a filter.
			switch(this.cmbImageType.Text)
			{
				case "BMP":
					d.Filter  = "BMP files (*.bmp)|*.bmp";
					d.DefaultExt = "bmp";
					break;
				case "JPG":
					d.Filter  = "JPG files (*.jpg)|*.jpg";
					d.DefaultExt = "jpg";
					break;
				case "PNG":
					d.Filter  = "PNG files (*.png)|*.png";
					d.DefaultExt = "png";
					break;
				case "GIF":
					d.Filter  = "GIF files (*.gif)|*.gif";
					d.DefaultExt = "gif";
					break;
				default:
					break;
			}
			DialogResult r = d.ShowDialog();
			if(r == DialogResult.OK)
			{
				// FileMode.Create creates the file, or truncates an existing one, before rendering
				// starts. If Generate then throws, an empty file is left behind, and the finally
				// block still closes it.
				BinaryWriter bw = new BinaryWriter(File.Open(d.FileName,FileMode.Create));
				try
				{
					MemoryStream ms = ti.Generate();
					// ToArray copies the whole stream regardless of its current Position, so the
					// read position that Generate leaves does not matter.
					byte[] buff = ms.ToArray();
					bw.Write(buff);
					buff=null;
					ms=null;
				}
				finally
				{
					// Disposing the writer also closes the underlying FileStream.
					bw.Dispose();
				}
				// Shown only after the file is closed, so the message confirms a completed write.
				MessageBox.Show("Image saved as " + d.FileName,"Image Saved",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			d = null;
		}

		/// <summary>
		/// Disables every background control while transparency is checked and re-enables them when
		/// it is cleared.
		/// </summary>
		private void chkbxTransparent_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkbxTransparent.Checked)
			{
				btnSetBackgroundColor.Enabled = false;
				lblBackgroundColor.Enabled = false;
				btnSetBackgroundColor2.Enabled = false;
				lblBackgroundColor2.Enabled = false;
				cmbBGStyle.Enabled = false;
			}
			else
			{
				btnSetBackgroundColor.Enabled = true;
				lblBackgroundColor.Enabled = true;				
				btnSetBackgroundColor2.Enabled = true;
				lblBackgroundColor2.Enabled = true;
				cmbBGStyle.Enabled = true;
			}
		}

		/// <summary>
		/// Opens a font picker preloaded with the current font. On OK it stores the choice on ti
		/// and rebuilds the summary label.
		/// </summary>
		private void btnSetFont_Click(object sender, System.EventArgs e)
		{
			FontDialog f = new FontDialog();
			f.ShowApply = false;
			f.ShowColor = false;
			f.ScriptsOnly = false;
			f.AllowScriptChange = false;
			f.Font = ti.Font;
			DialogResult r = f.ShowDialog(this);
			if(r == DialogResult.OK)
			{
				ti.Font = f.Font;
				// Example: Times New Roman at 12 points, bold and underlined, reads "Times New
				// Roman, 12pt, bold, underline". Style suffixes are appended in bold, italic,
				// strikeout, underline order.
				this.lblFont.Text = ti.Font.Name + ", " + ti.Font.Size.ToString() + "pt";
				if(ti.Font.Bold)
				{
					this.lblFont.Text += ", bold";
				}
				if(ti.Font.Italic)
				{
					this.lblFont.Text += ", italic";
				}
				if(ti.Font.Strikeout)
				{
					this.lblFont.Text += ", strikeout";
				}
				if(ti.Font.Underline)
				{
					this.lblFont.Text += ", underline";
				}
			}
			f=null;
		}

		/// <summary>
		/// The dialog opens without the current colour preselected. On OK the colour goes to ti and
		/// to its swatch label; Cancel changes nothing.
		/// </summary>
		private void btnSetFontColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog c = new ColorDialog();
			DialogResult r = c.ShowDialog(this);
			if(r == DialogResult.OK)
			{
				ti.FontColor = c.Color;
				this.lblFontColor.BackColor = ti.FontColor;
			}
			c = null;
		}

		/// <summary>
		/// Lets a click on the colour swatch open the same dialog as its button; each of the other
		/// swatch labels forwards to its own button in the same way.
		/// </summary>
		private void lblFontColor_Click(object sender, System.EventArgs e)
		{
			this.btnSetFontColor_Click(sender,e);
		}

		private void btnSetFontColor2_Click(object sender, System.EventArgs e)
		{
			ColorDialog c = new ColorDialog();
			DialogResult r = c.ShowDialog(this);
			if(r == DialogResult.OK)
			{
				ti.FontColor2 = c.Color;
				this.lblFontColor2.BackColor = ti.FontColor2;
			}
			c = null;		
		}

		private void lblFontColor2_Click(object sender, System.EventArgs e)
		{
			this.btnSetFontColor2_Click(sender,e);
		}

		private void btnSetBackgroundColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog c = new ColorDialog();
			DialogResult r = c.ShowDialog(this);
			if(r == DialogResult.OK)
			{
				ti.BackgroundColor = c.Color;
				this.lblBackgroundColor.BackColor = ti.BackgroundColor;
			}
			c = null;
		}

		private void lblBackgroundColor_Click(object sender, System.EventArgs e)
		{
			this.btnSetBackgroundColor_Click(sender,e);
		}

		private void btnSetBackgroundColor2_Click(object sender, System.EventArgs e)
		{
			ColorDialog c = new ColorDialog();
			DialogResult r = c.ShowDialog(this);
			if(r == DialogResult.OK)
			{
				ti.BackgroundColor2 = c.Color;
				this.lblBackgroundColor2.BackColor = ti.BackgroundColor2;
			}
			c = null;		
		}

		private void lblBackgroundColor2_Click(object sender, System.EventArgs e)
		{
			this.btnSetBackgroundColor2_Click(sender,e);
		}

		/// <summary>
		/// Shows the transparency checkbox only when the selected type's text is exactly "GIF".
		/// </summary>
		private void cmbImageType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.cmbImageType.Text == "GIF")
			{
				this.chkbxTransparent.Visible = true;
			}
			else
			{
				this.chkbxTransparent.Visible = false;
			}
		}

		/// <summary>
		/// Any fill other than solid needs a second colour, so its swatch and button are shown.
		/// This lowercase prefix test treats "Solid" the same as the exact match in
		/// btnGenerate_Click.
		/// </summary>
		private void cmbFontFill_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.cmbFontFill.Text.ToLower().StartsWith("solid"))
			{
				this.lblFontColor2.Visible = false;
				this.btnSetFontColor2.Visible = false;
			}
			else
			{
				this.lblFontColor2.Visible = true;
				this.btnSetFontColor2.Visible = true;
			}
		}

		/// <summary>
		/// Does for the background's second colour controls what cmbFontFill_SelectedIndexChanged
		/// does for the font's.
		/// </summary>
		private void cmbBGStyle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.cmbBGStyle.Text.ToLower().StartsWith("solid"))
			{
				this.lblBackgroundColor2.Visible = false;
				this.btnSetBackgroundColor2.Visible = false;
			}
			else
			{
				this.lblBackgroundColor2.Visible = true;
				this.btnSetBackgroundColor2.Visible = true;
			}		
		}

		private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			About w = new About();
			w.ShowDialog(this);
			// The About window is shown modally and disposed as soon as it closes, because a form
			// shown with ShowDialog is not disposed when it is closed.
			w.Dispose();
			w=null;		
		}
	}
}
