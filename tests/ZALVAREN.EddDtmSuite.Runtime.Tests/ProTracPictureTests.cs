/*
 * Checks that the ProTrac picture generators pick a picture file from the sub device type and the
 * selection values held in a device data set. Each case builds a fresh data set from a small XML
 * document and asks PagePictureFiles.GetPictureName for the file name. Only the returned name is
 * checked; the out values are discarded.
 */
using System.Linq;
using Xunit;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.Variables;

namespace ZALVAREN.EddDtmSuite.Runtime.Tests
{
    public class ProTracPictureTests
    {
        /// <summary>
        /// The values column is a ";"-separated list of "ID=value" pairs that are added after
        /// SubDeviceType.
        /// </summary>
        [Theory]
        // The detector of the type number gives the suffix; level pictures of 202/211/206 and
        // weigh-scale pictures of non-fiber detectors stay plain, an unknown type too.
        [InlineData("PictureGeneratorProTracAdj", "71202", "ApplicationTypeSel=2", "PgPRO_APP_Density_ST31.png")]
        [InlineData("PictureGeneratorProTracAdj", "71204", "ApplicationTypeSel=1", "PgPRO_ADJ_Level_MT32.png")]
        [InlineData("PictureGeneratorProTracAdj", "71206", "ApplicationTypeSel=1", "PgPRO_ADJ_Level.png")]
        [InlineData("PictureGeneratorProTracAdj", "71223", "ApplicationTypeSel=5", "PgPRO_ADJ_WeighScale_Fiber.png")]
        [InlineData("PictureGeneratorProTracAdj", "71210", "ApplicationTypeSel=5", "PgPRO_ADJ_WeighScale.png")]
        [InlineData("PictureGeneratorProTracAdj", "71199", "ApplicationTypeSel=7", "PgPRO_APP_XRay.png")]
        // The fault relay picture follows the relay selection the data set holds.
        [InlineData("PictureGeneratorRelaisProTrac", "71210", "RelayValueSel=1;RelayValueSel2=0", "PgPRO_StoermeldeRelais_Temp.png")]
        [InlineData("PictureGeneratorRelaisProTrac", "71210", "RelayValueSel2=1", "PgPRO_StoermeldeRelais_cts.png")]
        public void PictureFollowsTheDeviceType(string generator, string subDeviceType, string values, string expected)
        {
            // For "71204" and "ApplicationTypeSel=1" the joined text
            // "SubDeviceType=71204;ApplicationTypeSel=1" splits into two pairs, giving two
            // InstanceVariable elements whose status is allDataLoaded. A trailing ";" or a pair
            // without "=" would leave v[1] out of range, so every case must keep the strict
            // "ID=value" form.
            InstanceVariables data = InstanceVariables.DeSerialize("<InstanceVariables><Variables>" +
                string.Concat(("SubDeviceType=" + subDeviceType + ";" + values).Split(';').Select(v => v.Split('=')).Select(v =>
                    "<InstanceVariable ID=\"" + v[0] + "\" VS=\"" + v[1] + "\" St=\"allDataLoaded\" />")) + "</Variables></InstanceVariables>");
            // These are required by the method's signature and are not asserted.
            OverlayPictureSource[] overlays;
            PictureLabelInfos labels;
            bool dynamic;

            // The context carries the same sub device type as the data set, so both sources agree
            // on the device.
            Assert.Equal(expected, PagePictureFiles.GetPictureName(generator, data, new DtmContext { DeviceTypeId = subDeviceType }, "Page", 0, false, out overlays, out labels, out dynamic));
        }
    }
}
