using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
	public partial class FormDicomPrintCalibration : Form
	{
		private IContainer components = null;

		private Button btnAplicar;
		private Button btnMaisGamma;
		private Button btnMenosGamma;
		private NumericUpDown numGamma;
		private Label lblGamma;
		private TrackBar gammaTrackBar;
		private Button btnValoresPadrao;
		private Button btnFechar;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager (typeof(FormDicomPrintCalibration));
			this.btnAplicar = new System.Windows.Forms.Button ();
			this.btnMaisGamma = new System.Windows.Forms.Button ();
			this.btnMenosGamma = new System.Windows.Forms.Button ();
			this.numGamma = new System.Windows.Forms.NumericUpDown ();
			this.lblGamma = new System.Windows.Forms.Label ();
			this.gammaTrackBar = new System.Windows.Forms.TrackBar ();
			this.btnValoresPadrao = new System.Windows.Forms.Button ();
			this.btnFechar = new System.Windows.Forms.Button ();
			((System.ComponentModel.ISupportInitialize)(this.numGamma)).BeginInit ();
			((System.ComponentModel.ISupportInitialize)(this.gammaTrackBar)).BeginInit ();
			this.SuspendLayout ();
			// 
			// btnAplicar
			// 
			this.btnAplicar.Location = new System.Drawing.Point (199, 83);
			this.btnAplicar.Name = "btnAplicar";
			this.btnAplicar.Size = new System.Drawing.Size (89, 31);
			this.btnAplicar.TabIndex = 39;
			this.btnAplicar.Text = "Aplicar";
			this.btnAplicar.UseVisualStyleBackColor = true;
			this.btnAplicar.Click += new System.EventHandler (this.btnAplicar_Click);
			// 
			// btnMaisGamma
			// 
			this.btnMaisGamma.Image = ((System.Drawing.Image)(resources.GetObject ("btnMaisGamma.Image")));
			this.btnMaisGamma.Location = new System.Drawing.Point (215, 30);
			this.btnMaisGamma.Name = "btnMaisGamma";
			this.btnMaisGamma.Size = new System.Drawing.Size (25, 25);
			this.btnMaisGamma.TabIndex = 55;
			this.btnMaisGamma.Text = "+";
			this.btnMaisGamma.Click += new System.EventHandler (this.btnMaisGamma_Click);
			// 
			// btnMenosGamma
			// 
			this.btnMenosGamma.Image = ((System.Drawing.Image)(resources.GetObject ("btnMenosGamma.Image")));
			this.btnMenosGamma.Location = new System.Drawing.Point (14, 30);
			this.btnMenosGamma.Name = "btnMenosGamma";
			this.btnMenosGamma.Size = new System.Drawing.Size (25, 25);
			this.btnMenosGamma.TabIndex = 54;
			this.btnMenosGamma.Text = "-";
			this.btnMenosGamma.Click += new System.EventHandler (this.btnMenosGamma_Click);
			// 
			// numGamma
			// 
			this.numGamma.DecimalPlaces = 2;
			this.numGamma.Font = new System.Drawing.Font ("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numGamma.Increment = new decimal (new int[] {
            5,
            0,
            0,
            131072});
			this.numGamma.Location = new System.Drawing.Point (263, 32);
			this.numGamma.Maximum = new decimal (new int[] {
            9,
            0,
            0,
            0});
			this.numGamma.Minimum = new decimal (new int[] {
            1,
            0,
            0,
            65536});
			this.numGamma.Name = "numGamma";
			this.numGamma.Size = new System.Drawing.Size (62, 24);
			this.numGamma.TabIndex = 53;
			this.numGamma.Value = new decimal (new int[] {
            5,
            0,
            0,
            0});
			this.numGamma.ValueChanged += new System.EventHandler (this.numGamma_ValueChanged);
			// 
			// lblGamma
			// 
			this.lblGamma.Location = new System.Drawing.Point (13, 8);
			this.lblGamma.Name = "lblGamma";
			this.lblGamma.Size = new System.Drawing.Size (80, 15);
			this.lblGamma.TabIndex = 52;
			this.lblGamma.Text = "Gamma:";
			// 
			// gammaTrackBar
			// 
			this.gammaTrackBar.LargeChange = 50;
			this.gammaTrackBar.Location = new System.Drawing.Point (38, 32);
			this.gammaTrackBar.Maximum = 900;
			this.gammaTrackBar.Minimum = 10;
			this.gammaTrackBar.Name = "gammaTrackBar";
			this.gammaTrackBar.Size = new System.Drawing.Size (179, 45);
			this.gammaTrackBar.SmallChange = 5;
			this.gammaTrackBar.TabIndex = 51;
			this.gammaTrackBar.TickFrequency = 30;
			this.gammaTrackBar.Value = 200;
			this.gammaTrackBar.ValueChanged += new System.EventHandler (this.gammaTrackBar_ValueChanged);
			// 
			// btnValoresPadrao
			// 
			this.btnValoresPadrao.Location = new System.Drawing.Point (100, 83);
			this.btnValoresPadrao.Name = "btnValoresPadrao";
			this.btnValoresPadrao.Size = new System.Drawing.Size (93, 31);
			this.btnValoresPadrao.TabIndex = 56;
			this.btnValoresPadrao.Text = "Valores Padrão";
			this.btnValoresPadrao.UseVisualStyleBackColor = true;
			this.btnValoresPadrao.Click += new System.EventHandler (this.btnValoresPadrao_Click);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point (295, 83);
			this.btnFechar.Name = "btnFechar";
			this.btnFechar.Size = new System.Drawing.Size (89, 31);
			this.btnFechar.TabIndex = 61;
			this.btnFechar.Text = "Fechar";
			this.btnFechar.UseVisualStyleBackColor = true;
			this.btnFechar.Click += new System.EventHandler (this.btnFechar_Click);
			// 
			// FormDicomPrintCalibration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size (395, 129);
			this.Controls.Add (this.btnFechar);
			this.Controls.Add (this.btnValoresPadrao);
			this.Controls.Add (this.btnMaisGamma);
			this.Controls.Add (this.btnMenosGamma);
			this.Controls.Add (this.numGamma);
			this.Controls.Add (this.lblGamma);
			this.Controls.Add (this.gammaTrackBar);
			this.Controls.Add (this.btnAplicar);
			this.Name = "FormDicomPrintCalibration";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Ajustes de Impressão";
			((System.ComponentModel.ISupportInitialize)(this.numGamma)).EndInit ();
			((System.ComponentModel.ISupportInitialize)(this.gammaTrackBar)).EndInit ();
			this.ResumeLayout (false);
			this.PerformLayout ();

		}

		#endregion
	}
}
