/*
 * Holds one length both in centimetres and in whole pixels at a fixed dpi; setting either property
 * recomputes the other.
 */
namespace Inquisitor10
{
    internal class DimensionPixelCm
    {
        private double cm;
        private double dpi;
        private int pixel;

        public DimensionPixelCm(double dpi)
        {
            this.dpi = dpi;
        }

        public double Cm
        {
            get { return cm; }
            set
            {
                cm = value;
                // Truncates: 1.5 cm at 72 dpi is 42.52, stored as 42.
                pixel = (int)((cm / 2.54) * dpi);
            }
        }

        public int Pixel
        {
            get { return pixel; }
            set
            {
                pixel = value;
                cm = pixel * 2.54 / dpi;
            }
        }
    }
}
