namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// One calibration point of a linearization curve (X: measured value, e.g. count rate; Y:
    /// value in the table unit). Only active points take part in the regression fit.
    /// </summary>
    public class LinearizationPoint
    {
        private double x;
        private double y;
        private bool isActive;

        public LinearizationPoint(double x, double y) : this(x, y, true)
        {
        }

        public LinearizationPoint(double x, double y, bool isActive)
        {
            this.x = x;
            this.y = y;
            this.isActive = isActive;
        }

        public double X
        {
            get { return x; }
        }

        public double Y
        {
            get { return y; }
        }

        public bool IsActive
        {
            get { return isActive; }
        }
    }
}
