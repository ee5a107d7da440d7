/*
 * Numeric results of the flume dimension checks, where noError is 0. FlumeBase can return noError
 * and values 1, 2 and 8 to 11. UShapedFlume can return noError and values 1 and 4 to 7.
 */
namespace FlowLinearisation
{
    public enum DimensionErrorCode
    {
        noError = 0,
        maxHeightLowerAsMinHeight = 1,
        minHeightToLow = 2,
        maxHeightToHigh = 3,
        throatDiameterToLow = 4,
        heightToLengthRatioToLow = 5,
        approachDiameterHigherThanThroatDiameter = 6,
        throatDiameterToThroatLengthRation = 7,
        throatToApproachRatioToHigh = 8,
        throatBedWidthToLow = 9,
        maxHeightToThroatBedWithRatioToHigh = 10,
        maxHeightToThroatLengthRatioToHeigh = 11,
        weirToWatersurfaceHeightToweirHeigtRatioToLarge = 12,
        weirToWatersurfaceHeightToweirLengthRatioToLarge = 13,
        NotchAngelLessThan20 = 14,
        NotchAngelAbove100 = 15,
        maxHeightToPlateHeightRatioToHigh = 16,
        plateNotchWidthToLow = 17,
        plateHeightToNotchToSmall = 18,
        approachWidthToPlateNotchWidthRatioToLow = 19,
        approachIsSmallerThanPlateNotchWith = 20,

    }
}
