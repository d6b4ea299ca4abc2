/*
 * Holds a film's size in millimetres, its margins both in millimetres and as fractions of the film
 * size, a layout of patient areas, and a list of X-ray images. Each margin setter derives its
 * fraction from the film size held at that moment, so the film width and height must be set before
 * the margins. getImageArea maps a point, given as fractions of the film, to a patient area of the
 * layout. RemoveImage drops the selected images and lowers the image count of each one's area.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DICOMPrintStudio
{
    class DorneZa
    {
        private float _marginLeftPercent;
        private float _marginRightPercent;
        private float _marginTopPercent;
        private float _marginBottomPercent;
        private int _marginLeftMilimmeters;
        private int _marginRightMilimmeters;
        private int _marginTopMilimmeters;
        private int _marginBottomMilimmeters;
        private float _filmWidthMilimmeters;
        private float _filmHeightMilimmeters;
        private List<Tapete.XrayImage> xRayImageList = new List<Tapete.XrayImage>();
        private Orientation _layoutType;

        
        private List<Tapete.XrayImage> imageList = new List<Tapete.XrayImage>();

        private Tapete.Layout _layout;

        public float filmWidthMilimmeters { get { return _filmWidthMilimmeters; } set { _filmWidthMilimmeters = value; } }
        public float filmHeightMilimmeters { get { return _filmHeightMilimmeters; } set { _filmHeightMilimmeters = value; } }

        public int marginLeftMilimmeters
        {
            get { return _marginLeftMilimmeters; }
            set
            {
                // The fraction uses the width held now and is not recomputed if the width changes
                // later; 10 mm on a 350 mm film gives about 0.0286. The int value is promoted, so
                // this is float division.
                _marginLeftPercent = (value / _filmWidthMilimmeters);
                _marginLeftMilimmeters = value;
            }
        }

        public int marginRightMilimmeters
        {
            get { return _marginRightMilimmeters; }
            set
            {
                _marginRightPercent = (value / _filmWidthMilimmeters);
                _marginRightMilimmeters = value;
            }
        }

        public int marginTopMilimmeters
        {
            get { return _marginTopMilimmeters; }
            set
            {
                // Same rule against the film height: 20 mm on a 400 mm film gives 0.05.
                _marginTopPercent = (value / _filmHeightMilimmeters);
                _marginTopMilimmeters = value;
            }
        }

        public int marginBottomMilimmeters
        {
            get { return _marginBottomMilimmeters; }
            set
            {
                _marginBottomPercent = (value / _filmHeightMilimmeters);
                _marginBottomMilimmeters = value;
            }
        }
        public float marginLeftPercent { get { return _marginLeftPercent; } }
        public float marginRightPercent { get { return _marginRightPercent; } }
        public float marginTopPercent { get { return _marginTopPercent; } }
        public float marginBottomPercent { get { return _marginBottomPercent; } }

        public Orientation layoutType { get { return _layoutType; } set { _layoutType = value; } }

        public Tapete.Layout layout { get { return _layout; } set { _layout = value; } }

        public void AddImage(Tapete.XrayImage image)
        {
            imageList.Add(image);
        }

        


        /// <summary>
        /// Returns the first area, in list order, whose bounds strictly enclose the point, so a
        /// point lying on a bound does not match that area. With bounds 0 to 0.5 on both axes, the
        /// point (0.3, 0.3) matches, while (0.5, 0.3) does not.
        /// </summary>
        public patientArea getImageArea(float imgLeftPercent, float imgTopPercent)
        {
            int i = 1; 
            for (i = 0; i < _layout.patArea.Count; i++)
            {

                if ((imgLeftPercent > _layout.patArea[i].LeftBoundRatio) &&
                    (imgTopPercent > _layout.patArea[i].TopBoundRatio) &&
                    (imgLeftPercent < _layout.patArea[i].RightBoundRatio) &&
                    (imgTopPercent < _layout.patArea[i].BottomBoundRatio))
                {
                    return (_layout.patArea[i]);
                }



            }

            return _layout.patArea[i];
        }



        public void RemoveImage()
        {

            
            for (int j = 0; j < imageList.Count; j++)
            {
                Tapete.XrayImage im = imageList[j];
                if (im.selected == true)
                {
                    // Each removed image lowers its own area's count by one, so an area with two
                    // selected images drops by two.
                    im.patArea.numImages--;
                    imageList.RemoveAt(j);
                    // Restarts scanning after each removal; -1 before the increment resumes at
                    // index 0.
                    j = -1;
                }
            }
        }

        public DorneZa() { }
    }
}
