/*
 * Collects the outcome of a device metrology test run and renders it as JSON. MetrologyTestResults
 * holds device identification, per-test pass flags, and measured temperatures and voltages, with
 * detailed entries grouped in TestDetails. MetrologyTestResult wraps one MetroItem with its
 * result, state and error text. Both ToString overrides serialize with Newtonsoft.Json and drop
 * null properties.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public class MetrologyTestResults
    {
        public string DtmId { get; set; }
        public string DeviceName { get; set; }
        public string DeviceTag { get; set; }
        public string SerialNumber { get; set; }
        public string SoftwareVersion { get; set; }
        public string DeviceStatus { get; set; }
        public DateTime Timestamp { get; set; }
        /// <summary>
        /// Maps a string key to the detailed results collected under it. A null dictionary is
        /// omitted from ToString output.
        /// </summary>
        public Dictionary<string, List<MetrologyTestResult>> TestDetails { get; set; }
        /// <summary>
        /// Starts as true, so it turns false only when set explicitly; the same holds for the other
        /// flags initialized to true below.
        /// </summary>
        public bool IsDeviceTestSuccessfull { get; set; } = true;

        public bool IsSupportedAllDeviceStates { get; set; }

        /// <summary>
        /// Nullable results stay null until set and are then left out of the JSON, while plain bool
        /// flags are always written.
        /// </summary>
        public bool? IsRamTestSuccessfull { get; set; }

        public bool IsClockControlTestAvailable { get; set; }
        public bool? IsClockControlTestSuccessfull { get; set; }

        public bool? IsCurrentTestSuccessfull { get; set; }

        public bool IsStatusSignalsTestSuccessfull { get; set; } = true;

        public bool IsMeasuringCellTemperatureTestAvailable { get; set; }
        public bool IsMeasuringCellTemperatureTestSuccessfull { get; set; } = true;

        public bool IsInternalSupplyVoltageTestAvailable { get; set; }

        public bool? IsInternalSupplyVoltageTestSuccessfull { get; set; }

        public bool? IsMicrowaveCouplingTestSuccessfull { get; set; }

        public bool? IsLogicalFlowControlTestSuccessfull { get; set; } = true;

        public bool? IsOutput1SimulationTestSuccessfull { get; set; }

        public bool IsOutput2Available { get; set; }
        public bool? IsOutput2SimulationTestSuccessfull { get; set; }

        public bool? IsElectronicTemperatureTestSuccessfull { get; set; } = true;

        public DateTime? MinElectronicTemperatureTimestamp { get; set; }

        public double MinElectronicTemperature { get; set; }
         
        public DateTime? MaxElectronicTemperatureTimestamp { get; set; }

        public double MaxElectronicTemperature { get; set; }

        /// <summary>
        /// Starts as NaN rather than 0, so an unset value can be told apart from a real reading.
        /// NaN is not null, so ToString still writes it.
        /// </summary>
        public double MinFrontEndTemperature { get; set; } = double.NaN;

        public double MaxFrontEndTemperature { get; set; } = double.NaN;

        public string TemperatureUnit { get; set; }

        public double SupplyVoltage1 { get; set; }

        public double SupplyVoltage2 { get; set; }

        public double PhotomultiplierVoltageActual { get; set; }

        public double PhotomultiplierVoltageIncoming { get; set; }
        public string VoltageUnit { get; set; }


        public override string ToString()
        {
            // NullValueHandling.Ignore removes null strings, nullable flags and nullable
            // timestamps from the output.
            return(Newtonsoft.Json.JsonConvert.SerializeObject(this, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
        }
    }

    /// <summary>
    /// Holds the result from one single metrology test
    /// </summary>
    public class MetrologyTestResult : MetrologieList.MetroItem
    {
        public TestResult Result { get; set; }

        public string StateId { get; set; }

        public string StateDescription { get; set; }

        public string ErrorMessage { get; set; }

        public MetrologyTestResult() { }

        /// <summary>
        /// Copies the five base MetroItem properties, so a status entry from MetrologieList can be
        /// extended with a result without altering the source item.
        /// </summary>
        public MetrologyTestResult(MetrologieList.MetroItem metroItem) 
        {
            this.NamurState = metroItem.NamurState;
            this.DetailedState = metroItem.DetailedState;
            this.InfoText = metroItem.InfoText;
            this.TextId = metroItem.TextId;
            this.IsValid = metroItem.IsValid;
        }

        public override string ToString()
        {
            // Writes the inherited MetroItem properties along with this class's own, skipping
            // nulls.
            return (Newtonsoft.Json.JsonConvert.SerializeObject(this, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
        }
    }
}
