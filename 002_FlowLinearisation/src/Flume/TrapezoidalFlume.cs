namespace FlowLinearisation.Flume
{
    /**
     * Beschreibung
     * class fur die Linearisierung einer Venturirinne
     * Berechnung nach G.Diskin
     */
    public class TrapezoidalFlume : FlumeBase
    {
        /**
         * 
         * @param slope
         * @param approachWidth
         * @param throatBedWidth
         * @param humpHeight
         * @param throatLength
         * @param minHeight
         * @param maxHeight
         */
        public TrapezoidalFlume(double slope, double approachWidth, double throatBedWidth, double humpHeight, double throatLength, double minHeight, double maxHeight)
        {
            this.minHeight = minHeight;
            this.maxHeight = maxHeight;
            // A non-zero slope makes Init build the shape table; with a zero slope this behaves
            // like RectangularFlume.
            this.slope = slope;
            this.approachWidth = approachWidth; // Zulaufbreite
            this.throatBedWidth = throatBedWidth; // Gerinnebettbreite am Messquerschnitt
            this.humpHeight = humpHeight; // Schwellenhaohe
            this.throatLength = throatLength; // Gerinnelange am Messquerschnitt
        }
    }
}
