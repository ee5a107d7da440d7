/*
 * Names a serializable list of ImpedanceCurveShot items and adds no members of its own.
 */
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime
{
    [System.Serializable]
    public class ImpedanceCurveShotCollection : List<ImpedanceCurveShot>
    {
    }
}
