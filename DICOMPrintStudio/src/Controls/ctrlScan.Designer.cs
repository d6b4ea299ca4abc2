namespace DICOMPrintStudio.Controls
{
    partial class ctrlScan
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlScan = new System.Windows.Forms.TableLayoutPanel();
            this.pnlScanTools = new System.Windows.Forms.TableLayoutPanel();
            this.pnlScanAreaDeTrabalho = new System.Windows.Forms.Panel();
            this.btnEscolherLayout = new System.Windows.Forms.Button();
            this.btnEscanear = new System.Windows.Forms.Button();
            this.pnlScan.SuspendLayout();
            this.pnlScanTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlScan
            // 
            this.pnlScan.ColumnCount = 2;
            this.pnlScan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 286F));
            this.pnlScan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlScan.Controls.Add(this.pnlScanTools, 0, 0);
            this.pnlScan.Controls.Add(this.pnlScanAreaDeTrabalho, 1, 0);
            this.pnlScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScan.Location = new System.Drawing.Point(0, 0);
            this.pnlScan.Name = "pnlScan";
            this.pnlScan.RowCount = 1;
            this.pnlScan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlScan.Size = new System.Drawing.Size(829, 467);
            this.pnlScan.TabIndex = 0;
            // 
            // pnlScanTools
            // 
            this.pnlScanTools.ColumnCount = 1;
            this.pnlScanTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlScanTools.Controls.Add(this.btnEscanear, 0, 1);
            this.pnlScanTools.Controls.Add(this.btnEscolherLayout, 0, 0);
            this.pnlScanTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScanTools.Location = new System.Drawing.Point(3, 3);
            this.pnlScanTools.Name = "pnlScanTools";
            this.pnlScanTools.Padding = new System.Windows.Forms.Padding(30);
            this.pnlScanTools.RowCount = 2;
            this.pnlScanTools.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlScanTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlScanTools.Size = new System.Drawing.Size(280, 461);
            this.pnlScanTools.TabIndex = 0;
            // 
            // pnlScanAreaDeTrabalho
            // 
            this.pnlScanAreaDeTrabalho.BackColor = System.Drawing.Color.White;
            this.pnlScanAreaDeTrabalho.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlScanAreaDeTrabalho.Location = new System.Drawing.Point(286, 0);
            this.pnlScanAreaDeTrabalho.Margin = new System.Windows.Forms.Padding(0);
            this.pnlScanAreaDeTrabalho.Name = "pnlScanAreaDeTrabalho";
            this.pnlScanAreaDeTrabalho.Size = new System.Drawing.Size(543, 467);
            this.pnlScanAreaDeTrabalho.TabIndex = 1;
            // 
            // btnEscolherLayout
            // 
            this.btnEscolherLayout.Location = new System.Drawing.Point(30, 30);
            this.btnEscolherLayout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 30);
            this.btnEscolherLayout.Name = "btnEscolherLayout";
            this.btnEscolherLayout.Size = new System.Drawing.Size(220, 30);
            this.btnEscolherLayout.TabIndex = 9;
            this.btnEscolherLayout.Text = "Escolher Layout";
            this.btnEscolherLayout.UseVisualStyleBackColor = true;
            // 
            // btnEscanear
            // 
            this.btnEscanear.Location = new System.Drawing.Point(30, 90);
            this.btnEscanear.Margin = new System.Windows.Forms.Padding(0);
            this.btnEscanear.Name = "btnEscanear";
            this.btnEscanear.Size = new System.Drawing.Size(220, 30);
            this.btnEscanear.TabIndex = 10;
            this.btnEscanear.Text = global::DICOMPrintStudio.Resources.Rotulos.Escanear;
            this.btnEscanear.UseVisualStyleBackColor = true;
            // 
            // ctrlScan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlScan);
            this.Name = "ctrlScan";
            this.Size = new System.Drawing.Size(829, 467);
            this.pnlScan.ResumeLayout(false);
            this.pnlScanTools.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel pnlScan;
        private System.Windows.Forms.TableLayoutPanel pnlScanTools;
        private System.Windows.Forms.Panel pnlScanAreaDeTrabalho;
        private System.Windows.Forms.Button btnEscolherLayout;
        private System.Windows.Forms.Button btnEscanear;

        #endregion
    }
}
