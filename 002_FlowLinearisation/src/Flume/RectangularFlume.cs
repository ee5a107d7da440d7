namespace FlowLinearisation.Flume
{
    /**
     * Beschreibung
     * class fur die Linearisierung einer Venturirinne
     * Berechnung nach G.Diskin
     */
    public class RectangularFlume : FlumeBase
    {
        /**
         * 
         * @param approachWidth
         * @param throatBedWidth
         * @param humpHeight
         * @param throatLength
         * @param minHeight
         * @param maxHeight
         */
        public RectangularFlume(double approachWidth, double throatBedWidth, double humpHeight,
                                double throatLength, double minHeight, double maxHeight)
        {
            // Dimensions are stored only. CheckFlumeDimensions and Init must be called before
            // computing.
            this.minHeight = minHeight;
            this.maxHeight = maxHeight;
            // Zero slope puts the base class onto the rectangular path with a shape coefficient of
            // 1.
            this.slope = 0; //seitenwandneigung der Ger≈∏└rinne
            this.approachWidth = approachWidth; // Zulaufbreite
            this.throatBedWidth = throatBedWidth; // Gerinnebettbreite am Messquerschnitt
            this.humpHeight = humpHeight; // Schwellenhaohe
            this.throatLength = throatLength; // Gerinnelange am Messquerschnitt
        }
    }
}
