/*
 * Calibration dialog that loads a stored gamma value from DicomConfig.xml, lets the user adjust it
 * with a numeric box, a track bar and +/- buttons, and writes it back. The track bar holds gamma
 * in hundredths, and the two ValueChanged handlers keep it and the numeric box in step. Apply and
 * defaults both save the XML and update DicomConfig.gammaValue as a two-decimal string. Closing
 * asks for confirmation unless a save through Apply has succeeded.
 */
using System;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
	public partial class FormDicomPrintCalibration : Form
	{

		/// <summary>
		/// Set only by a successful Apply; btnFechar_Click checks it before closing without a
		/// prompt.
		/// </summary>
		bool aplicado = false;
		public FormDicomPrintCalibration()
		{
			InitializeComponent();
			this.LoadXML();
		}
		public void LoadXML()
		{
			string fileName = _util.ToShortPathName(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\DicomStudio\\Dcmprint\\configs\\DicomConfig.xml");
			System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
			xmlDocument.Load(fileName);
			System.Xml.XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName("configurations");
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				if (xmlNodeList[i]["gammaValue"].InnerText != "")
				{
					// Commas become dots and the text is parsed with the English culture, so
					// "1,50" and "1.50" both read as 1.5.
					float value = float.Parse(xmlNodeList[i]["gammaValue"].InnerText.Replace(',', '.'), System.Globalization.CultureInfo.GetCultureInfo("en"));
					// Assigning the value raises numGamma_ValueChanged, which already moves the
					// track bar; a value outside 0.1 to 9 makes NumericUpDown throw.
					this.numGamma.Value = (decimal)value;
					this.gammaTrackBar.Value = (int)(this.numGamma.Value * 100);
				}
				else
				{
					this.numGamma.Value = 2;
				}
			}
		}

		private void btnAplicar_Click(object sender, EventArgs e)
		{
			string fileName = _util.ToShortPathName(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\DicomStudio\\Dcmprint\\configs\\DicomConfig.xml");
			System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
			try
			{
				xmlDocument.Load(fileName);				
				// The format uses the current culture, so it may write a comma separator;
				// LoadXML's comma replacement reads that back.
				xmlDocument.SelectSingleNode("/configurations/gammaValue").InnerText = string.Format("{0:0.00}", this.numGamma.Value);				
				xmlDocument.Save(fileName);
				DicomConfig.gammaValue = string.Format("{0:0.00}", this.numGamma.Value);
				this.aplicado = true;
			}
			catch (Exception ex)
			{
				Workflow.ErrorBox(ex, "Erro de Arquivo", "Erro ao atualizar Configuração:");
			}
		}

		private void btnMenosGamma_Click(object sender, EventArgs e)
		{
			// Steps only if a whole SmallChange fits above Minimum, for example 15 goes to 10 but
			// 12 stays at 12.
			if (this.gammaTrackBar.Value >= this.gammaTrackBar.Minimum + this.gammaTrackBar.SmallChange)
			{
				this.gammaTrackBar.Value -= this.gammaTrackBar.SmallChange;
			}
		}

		private void btnMaisGamma_Click(object sender, EventArgs e)
		{
			if (this.gammaTrackBar.Value <= this.gammaTrackBar.Maximum - this.gammaTrackBar.SmallChange)
			{
				this.gammaTrackBar.Value += this.gammaTrackBar.SmallChange;
			}
		}

		private void gammaTrackBar_ValueChanged(object sender, EventArgs e)
		{
			// Track bar units are hundredths, so 200 shows 2.00; the handlers stop ping-ponging
			// because ValueChanged fires only on a real change.
			this.numGamma.Value = gammaTrackBar.Value * 0.01M;
		}

		private void numGamma_ValueChanged(object sender, EventArgs e)
		{
			// An increment of 0.05 and two decimals keep value times 100 an integer between 10 and
			// 900, the track bar range.
			this.gammaTrackBar.Value = (int)(this.numGamma.Value * 100);
		}

		private void btnValoresPadrao_Click(object sender, EventArgs e)
		{
			string fileName = _util.ToShortPathName(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Dorneza Software\\DicomStudio\\Dcmprint\\configs\\DicomConfig.xml");
			System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
			try
			{
				xmlDocument.Load(fileName);			
				// Sets the default before writing, so the saved text is always "2.00" in the
				// current culture's format.
				this.numGamma.Value = 2;
				xmlDocument.SelectSingleNode("/configurations/gammaValue").InnerText = string.Format("{0:0.00}", this.numGamma.Value);
				xmlDocument.Save(fileName);
				DicomConfig.gammaValue = string.Format("{0:0.00}", this.numGamma.Value);
			}
			catch (Exception ex)
			{
				Workflow.ErrorBox(ex, "Erro de Arquivo", "Erro ao atualizar Configuração:");
			}
		}

		private void btnFechar_Click(object sender, EventArgs e)
		{
			if (!this.aplicado)
			{
				if (MessageBox.Show("Deseja sair sem aplicar as configurações?", "aplicar", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.Close();					
				}
			}
			else
			{
				this.Close();
			}
		}

		private void ValidaFloatInput(object sender, KeyPressEventArgs e)
		{
			//permite teclas de controle como backspace
			if (!Char.IsControl(e.KeyChar)
				//e numeros
				&& !Char.IsDigit(e.KeyChar)
				//e virgula   
				&& e.KeyChar != '.' && e.KeyChar != ',')
			{
				//caso nao seja numero ou virgula, ignora
				e.Handled = true;
			}
			//verifica se já existe virgula na string
			if (e.KeyChar == '.' || e.KeyChar == ',')
			{
				// Rejects a second separator even if the first was the other kind, for example a
				// dot after a comma.
				if ((sender as TextBox).Text.IndexOf('.') > -1 || (sender as TextBox).Text.IndexOf(',') > -1)
					//caso exista, ignora a tecla digitada
					e.Handled = true;
			}
		}
	}
}
