/*
 * Holds two kinds of layout data. patientArea describes a patient information block with its logo,
 * photo, label, image count and its ratio and percent positions. PictureBoxPlus is a PictureBox
 * that carries a radiograph's metadata, which Radiografia.montaPictureBox fills in.
 */
using DICOMPrintStudio.Controls;
using DICOMPrintStudio.Data;
using DICOMPrintStudio.Resources;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DICOMPrintStudio {
    public class patientArea {
        public System.Drawing.Image Logo;
        public Tapete.XrayImage FotoPaciente;
        public bool CenterLogo;
        /// <summary>
        /// This is the only field created with the object; the other reference fields start null.
        /// </summary>
        public Label lblPatInfo = new Label();
        public int numImages;
        public float TopBoundRatio;
        public float BottomBoundRatio;
        public float LeftBoundRatio;
        public float RightBoundRatio;
        public float lblLeftPercent;
        public float lblTopPercent;
        public float logoLeftPercent;
        public float logoTopPercent;
        public float logoDimensionPercent;
        public PictureBoxPlus logo;
    }


    public class PictureBoxPlus : PictureBox {
        public Tapete.XrayImage xRayImagePointer;
        public Image image;
        public Point offset;
        public int thumbIndex;
        public int idRadiografia;
        public string imageName;
        public string Titulo;
        public String DataDeAquisicao;
        public Boolean patientAreaDefined;
        /// <summary>
        /// Pixel size and DPI of the full image, while the control itself shows only the small
        /// preview.
        /// </summary>
        public float ImgFromFileWidth;
        public float ImgFromFileHeight;
        public float originalImgHorResolution;
        public float originalImgVertResolution;
        public float originalWidthPercent;
        public float originalHeightPercent;
        public float originalLeftPercent;
        public float percentTop;
        /// <summary>
        /// Set from Radiografia.IdPaciente, and idRadiografia is set from its Id.
        /// </summary>
        public int patientIndex;
        public int LayoutIndex;
        public int LayoutImageIndex;
        public string layoutType;
        public patientArea patArea;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string orientation = "";
        public Boolean selected;
        public Boolean BadPositioned;
        public Boolean bigImage;
        public Boolean CenteredLogo;
        public Boolean inCanvas;
    }

	
}
