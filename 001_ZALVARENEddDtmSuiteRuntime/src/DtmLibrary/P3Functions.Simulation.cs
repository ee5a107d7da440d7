/*
 * Supplies the device tool's simulation page. It turns XML state messages into online variables
 * and maps the running simulation's enable parameter to a numeric measured-value selection. From
 * that selection it derives the unit, the pre-filled value, the lower input limit and which
 * controls are visible. The selection code in Simulation_MeasuredValueSelection is the main shared
 * state: GetSimulationMeasuredValueSelection writes it, and
 * PostEditSimulationMeasuredValueSelection, GetSimulationMeasuredValue, RangeMinSimulationValue
 * and the visibility checks all branch on it. Simulation_Active (1 while running) decides whether
 * values come from the operator's entry or from live device variables, and GetSimulationState runs
 * the whole sequence when a state message arrives.
 */
using System;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary {

  /// <summary>
  /// Implementierung von allgemeinen DTM-Funktionen, die sich auf Instanzen beziehen.
  /// </summary>
  public partial class P3Functions : DtmMethodsBase
  {
    
    /// <summary>
    /// Daten f�r die �bernahme der Echtzeituhr bei ein/aus Linearisation
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    [DtmFunction("Daten f�r die �bernahme der Echtzeituhr")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public override string GetSpecificDataRealTimeClock(DtmMethodArgument arg) {
      // Starts from a freshly constructed clock object. Only the time difference, the time format
      // and, for some device types, the weekday are filled in below; everything else is serialized
      // as constructed.
      Runtime.DeviceDescription.RealTimeClock realTimeClock = new ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.RealTimeClock();

      // The device keeps date and time in two variables, each read as a count of seconds from the
      // base date given in the constructor. Adding that count to the base turns each into a
      // DateTime. Only the calendar part of the first and the clock part of the second are used
      // next.
      DateTime realDate = new DateTime(1970, 1, 1).AddSeconds(arg.Variables.GetVariable("RealTimeClockDate").ValueDbl);
      DateTime realTime = new DateTime(1970, 1, 1).AddSeconds(arg.Variables.GetVariable("RealTimeClockTime").ValueDbl);

      // Joins the day from realDate with the hour, minute and second from realTime, dropping
      // fractional seconds. Example: a date value of 86400 and a time value of 3661 give the day
      // after the base day at 01:01:01.
      DateTime real = new DateTime(realDate.Year, realDate.Month, realDate.Day, 
        realTime.Hour, realTime.Minute, realTime.Second);

      // OADate values count days, so the difference multiplied by 24*3600 is in seconds, and a
      // positive result means the device clock is ahead of the PC. Example: device at 12:00:30
      // against a PC at 12:00:00 gives about 30. The PC side is DateTime.Now, so local time with
      // its fractional seconds is compared and no time-zone conversion is applied.
      realTimeClock.ActualTimeDifference =
        (real.ToOADate() - DateTime.Now.ToOADate()) * 24 * 3600;

      // The time format code is copied as its integer value, without any check.
      realTimeClock.TimeFormat = arg.Variables.GetVariable("TimeFormat").ValueInt;

      // The weekday is transferred only for device types that IsAura or IsAirG2 accept; for all
      // other devices that field stays as constructed.
      if (IsAura(arg.Context.DeviceTypeId) || IsAirG2(arg.Context.DeviceTypeId))
        realTimeClock.WeekDay = arg.Variables.GetVariable("Time_WeekDay").ValueInt;

      // The serialized string is the only output; this method writes no variables.
      return realTimeClock.Serialize();
    }

    /// <summary>
    /// Daten f�r die �bernahme der Echtzeituhr ohne ein/aus Linearisation (APL-Bus)
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    [DtmFunction("Daten f�r die �bernahme der Echtzeituhr")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public virtual string GetSpecificDataRealTimeClockApl(DtmMethodArgument arg)
    {
      // The APL-bus variant reads no variables and fills in no fields, so it returns the
      // serialization of an unchanged clock object.
      ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.RealTimeClock realTimeClock = new ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.RealTimeClock();

      return realTimeClock.Serialize();
    }

    /// <summary>
    /// Daten f�r die Trendaufzeichnung an das UI �bergeben
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <param name="activationState">activationState (Online-Variable)</param>
    /// <param name="messageString">messageString (Online-Variable)</param>
    [DtmFunction("Daten f�r die Trendaufzeichnung an das UI �bergeben")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public void GetTrendRecordedState(DtmMethodArgument arg, string activationState, string messageString)
    {
      // Parses messageString as XML and copies the root element's activationState attribute into
      // the online value of the variable whose name is passed in activationState. GetAttribute
      // yields an empty string when the attribute is absent, and malformed XML makes LoadXml throw
      // before anything is written.
      System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
      // With no resolver set, LoadXml does not fetch external resources such as referenced DTDs.
      xDoc.XmlResolver = null;
      xDoc.LoadXml(messageString);
      // The parameter activationState names the target variable, while the attribute read from the
      // XML has that same literal name.
      arg.Variables.GetVariable(activationState).SetOnlineValue(((System.Xml.XmlElement)xDoc.DocumentElement).GetAttribute("activationState"));
    }

    /// <summary>
    /// Daten f�r die Echospeicheraufzeichnung an das UI �bergeben
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <param name="activationState">activationState (Online-Variable)</param>
    /// <param name="messageString">messageString (Online-Variable)</param>
    [DtmFunction("Daten f�r die Echospeicheraufzeichnung an das UI �bergeben")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public void GetEchoStorageRecordedState(DtmMethodArgument arg, string activationState, string messageString)
    {
      // Same handling as the trend-recording state, here for echo storage: the root attribute
      // activationState goes into the online variable named by the parameter.
      System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
      xDoc.XmlResolver = null;
      xDoc.LoadXml(messageString);
      arg.Variables.GetVariable(activationState).SetOnlineValue(((System.Xml.XmlElement)xDoc.DocumentElement).GetAttribute("activationState"));
    }

    /// <summary>
    /// Daten f�r die Simulation an das UI �bergeben
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <param name="messageString">messageString (Online-Variable)</param>
    [DtmFunction("Daten f�r die Simulation an das UI �bergeben")]
    [UsedVariables("Simulation_Active,Simulation_Value")]
    [UsedFunctions("")]
    public void GetSimulationState(DtmMethodArgument arg, string messageString)
    {
      // Marks the selection variable as fully loaded before a new selection code may be written to
      // it further down.
      arg.Variables.GetVariable("Simulation_MeasuredValueSelection").Status = Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.allDataLoaded;

      // Expected shape: a root element Simulation whose child elements carry simuActive, simuName
      // and simuValue attributes. Without such a root element nothing below runs, and all
      // simulation variables keep their current values.
      System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
      xDoc.XmlResolver = null;
      xDoc.LoadXml(messageString);
      if (xDoc.SelectSingleNode("Simulation") is System.Xml.XmlElement)
      {
        // Both variables are reset first. A message whose entries have no simuActive equal to "1"
        // therefore leaves the page in the not-running state with a zero value.
        arg.Variables.GetVariable("Simulation_Active").SetOnlineValue(0);
        arg.Variables.GetVariable("Simulation_Value").SetOnlineValue(0.0);
        // Entries are scanned in document order. Only the first one with simuActive equal to "1"
        // is used, because the break ends the scan.
        foreach (System.Xml.XmlElement xEl in ((System.Xml.XmlElement)xDoc.SelectSingleNode("Simulation")).ChildNodes)
        {
          if (xEl.GetAttribute("simuActive") == "1")
          {
            // Fetches the function set for the context's namespace, so any device-specific
            // override of the two calls below is the one that runs.
            P3Functions fu = (P3Functions)GetFunctionsByNamespace(arg.Context.FunctionNameSpace);

            // Order matters here: the selection code must be written before PostEdit reads it to
            // choose unit and value. Simulation_Active was reset to 0 above, so PostEdit pre-fills
            // the value from the live device variable. The lines after this then overwrite that
            // value with the one from the message.
            fu.GetSimulationMeasuredValueSelection(arg);
            fu.PostEditSimulationMeasuredValueSelection(arg);

            // The attribute was just checked to be "1", so this sets the running flag to 1.
            arg.Variables.GetVariable("Simulation_Active").SetOnlineValue(int.Parse(xEl.GetAttribute("simuActive")));
            // Switching-state entries go into the list-valued variable and all others into the
            // free value. Invariant culture means "12.5" parses as twelve and a half on any PC
            // locale. A missing or non-numeric simuValue makes double.Parse throw.
            if (xEl.GetAttribute("simuName") == "SimulationSwitchingState1" || xEl.GetAttribute("simuName") == "SimulationSwitchingState2")
              arg.Variables.GetVariable("Simulation_ValueList").SetOnlineValue(double.Parse(xEl.GetAttribute("simuValue"), System.Globalization.CultureInfo.InvariantCulture));
            else
              arg.Variables.GetVariable("Simulation_Value").SetOnlineValue(double.Parse(xEl.GetAttribute("simuValue"), System.Globalization.CultureInfo.InvariantCulture));
            break;
          }
        }
      }
    }

    /// <summary>
    /// Simulation: Formatierung des Simulationswertes
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Formatierung</returns>
    [DtmFunction("Simulation: Formatierung des Simulationswertes")]
    [UsedVariables("Simulation_Unit")]
    [UsedFunctions("formatInfo")]
    public int SimulationFormat(DtmMethodArgument arg)
    {
      // The unit code of the current simulation is passed, together with the fixed argument 3, to
      // FormatInfo, and its result is returned unchanged.
      return FormatInfo(arg,
        arg.Variables.GetVariable("Simulation_Unit").ValueInt,
        3);
    }

    /// <summary>
    /// Auswahl des Parameternames f�r den Simulationswert im Parameter-Simulationsmode (Enable)
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Gibt die Parameternamen zur�ck</returns>
    [DtmFunction("Auswahl des Parameternames f�r den Simulationswert")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public virtual string[] GetParNameSimulationEnableValues(DtmMethodArgument arg)
    {
      // This class returns the same four level enable-parameter names for every device; the method
      // is virtual, so a device class can return a different list.
      ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
      ZalvarenSubDeviceId.BusTypes eBusType = deviceId.BusType;

      return new string[] {
        "Level_SimulationPhysical_Enable",
        "Level_SimulationHeight_Enable",
        "Level_SimulationPercent_Enable",
        "Level_SimulationLinPercent_Enable",
      };
    }

    /// <summary>
    /// Auswahl des Parameternames f�r den Simulationswert im Parameter-Simulationsmode (Value)
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Gibt die Parameternamen zur�ck</returns>
    [DtmFunction("Auswahl des Parameternames f�r den Simulationswert")]
    [UsedVariables("")]
    [UsedFunctions("")]
    public virtual string[] GetParNameSimulationValues(DtmMethodArgument arg)
    {
      // This class returns a one-element array; overrides can supply device-specific value
      // parameter names.
      ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
      ZalvarenSubDeviceId.BusTypes eBusType = deviceId.BusType;

      return new string[] {
        ""
      };
    }

    /// <summary>
    /// Messwertauswahl vorbelegen
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    [DtmFunction("Messwertauswahl vorbelegen")]
    [UsedVariables("Simulation_MeasuredValueSelection")]
    [UsedFunctions("GetActiveSimulationName")]
    public virtual void GetSimulationMeasuredValueSelection(DtmMethodArgument arg)
    {
      // GetActiveSimulationName gives the enable parameter of the running simulation, or null. On
      // null the selection variable is left untouched.
      string simulationName = GetActiveSimulationName(arg);

      if (simulationName != null)
      {
        // A non-null name that is not listed leaves the code at 0, so it selects the same code as
        // the physical value.
        int measuredValueSelection = 0;
        // Several names share a code; for example, FF_FB2_Simulate_EnableDisable and
        // PA_FB2_Simulate_Enabled both give 8. The codes written here must match the cases in
        // PostEdit, GetSimulationMeasuredValue, RangeMinSimulationValue and the two visibility
        // lists.
        switch (simulationName)
        {
          case "Level_SimulationPhysical_Enable":
            measuredValueSelection = 0;
            break;
          case "Level_SimulationPercent_Enable":
          case "SimulationPercent_Enable":
            measuredValueSelection = 1;
            break;
          case "Level_SimulationLinPercent_Enable":
          case "SimulationLinPercent_Enable":
            measuredValueSelection = 2;
            break;
          case "Level_SimulationScaling_Enable":
            measuredValueSelection = 3;
            break;
          case "SimulationCurrentOutput_Enable":
          case "SimulationCurrent_Enable":
          case "MainCurrentOutput_Simulation_Enable":
            measuredValueSelection = 4;
            break;
          // Both temperature names give 5, which PostEdit pairs with
          // ElectronicTemperatureValue_Unit and GetSimulationMeasuredValue with
          // ElectronicTemperatureValue_Value.
          case "Simulation_Temperature_Enable":
          case "Simulation_ElectronicTemperature_Enable":
            measuredValueSelection = 5;
            break;
          case "Level_SimulationHeight_Enable":
          case "Simulation_Level_Enable":
            measuredValueSelection = 6;
            break;
          case "FF_FB1_Simulate_EnableDisable":
          case "PA_FB1_Simulate_Enabled":
            measuredValueSelection = 7;
            break;
          case "FF_FB2_Simulate_EnableDisable":
          case "PA_FB2_Simulate_Enabled":
            measuredValueSelection = 8;
            break;
          case "FF_FB3_Simulate_EnableDisable":
          case "PA_FB3_Simulate_Enabled":
            measuredValueSelection = 9;
            break;
          case "Level_SimulationReliability_Enable":
            measuredValueSelection = 11;
            break;
          case "Simulation_Dielectricity_Enable":
            measuredValueSelection = 12;
            break;
          case "SecondCurrentOutput_Simulation_Enable":
            measuredValueSelection = 20;
            break;
          case "Level_SimulationMeasurementRate_Enable":
            measuredValueSelection = 24;
            break;
          case "SimulationDensityValue_Enable":
            measuredValueSelection = 25;
            break;
          case "SimulationSensorTemperatureValue_Enable":
            measuredValueSelection = 26;
            break;
          case "SimulationDifferentialPressure_Enable":
            measuredValueSelection = 27;
            break;
          // Codes 28 and 29 are list-valued, so PostEdit and GetSimulationMeasuredValue route them
          // through Simulation_ValueList instead of Simulation_Value.
          case "SimulationSwitchingState1_Enable":
            measuredValueSelection = 28;
            break;
          case "SimulationSwitchingState2_Enable":
            measuredValueSelection = 29;
            break;
          case "SensorInputVoltageSimulation_Enable":
            measuredValueSelection = 30;
            break;
          case "Simulation_PmtCounts_Enable":
            measuredValueSelection = 31;
            break;
          case "Simulation_ProcessValue_Enable":
            measuredValueSelection = 32;
            break;
          case "Simulation_AplSignalNoiseRatio_Enable":
            measuredValueSelection = 34;
            break;
          case "Level_SimulationStage_Enable":
            measuredValueSelection = 35;
            break;
          // Code 36 is also list-valued and is shown by GenericSimulationListValueVisible.
          case "SimulationCoverageState_Enable":
            measuredValueSelection = 36;
            break;
          case "SimulationFrequencyValue_Enable":
            measuredValueSelection = 37;
            break;
          case "SimulationAmplitude1ValuePercent_Enable":
            measuredValueSelection = 38;
            break;
          // The PN_FB names give codes 39 to 43, which PostEdit and RangeMinSimulationValue handle
          // in their own cases, apart from the level codes 0 to 3.
          case "PN_FB_Distance_Simulate_Enable":
            measuredValueSelection = 39;
            break;
          case "PN_FB_Level_Simulate_Enable":
            measuredValueSelection = 40;
            break;
          case "PN_FB_Volume_Simulate_Enable":
            measuredValueSelection = 41;
            break;
          case "PN_FB_Percent_Simulate_Enable":
            measuredValueSelection = 42;
            break;
          case "PN_FB_LinPercent_Simulate_Enable":
            measuredValueSelection = 43;
            break;
        }
        // GetSimulationState follows this write with PostEditSimulationMeasuredValueSelection, so
        // that unit and value match the new code.
        arg.Variables.GetVariable("Simulation_MeasuredValueSelection").SetOnlineValue(measuredValueSelection);
      }
    }

    /// <summary>
    /// Gibt an ob Simulation starten sichtbar
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>true: die Simulation kann gestartet werden</returns>
    [DtmFunction("gibt an ob Simulation gestartet werden kann")]
    [UsedVariables("")]
    [UsedFunctions("Simulation_Active")]
    public bool SimulationStartVisible(DtmMethodArgument arg)
    {
      // True only when the flag is exactly 0. The stop check requires exactly 1, so any other
      // value hides both buttons.
      return arg.Variables.GetVariable("Simulation_Active").ValueInt == 0;
    }

    /// <summary>
    /// Gibt an ob Simulation stop sichtbar
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>true: die Simulation kann gestoppt werden</returns>
    [DtmFunction("gibt an ob Simulation gestoppt werden kann")]
    [UsedVariables("")]
    [UsedFunctions("Simulation_Active")]
    public bool SimulationStopVisible(DtmMethodArgument arg)
    {
      // Counterpart of SimulationStartVisible: the stop button is visible only while the flag is
      // 1.
      return arg.Variables.GetVariable("Simulation_Active").ValueInt == 1;
    }

    /// <summary>
    /// Gibt an ob die Eingabe eine Simulationswert vorbelegt
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Gibt true zur anzeige der Meldung zur�ck, ansonsten false</returns>
    [DtmFunction("gibt an ob die Eingabe eine Simulationswertes m�glich ist")]
    [UsedVariables("Simulation_ValueList, Simulation_Active")]
    [UsedFunctions("")]
    public virtual bool GenericSimulationValueVisible(DtmMethodArgument arg)
    {
      // Despite its name, simulationName holds the integer selection code, not a parameter name.
      // Codes that appear neither here nor in GenericSimulationListValueVisible, such as 10, 16 or
      // 23, show no value input even while a simulation is running.
      int simulationName = arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt;
      // The free-entry value field is shown only during a running simulation and for selections
      // that take a typed number. The list-valued selections 28, 29, 36, 46 and 48 are absent
      // here and handled by GenericSimulationListValueVisible.
      return
        (arg.Variables.GetVariable("Simulation_Active").ValueInt == 1) &&
        (simulationName == 0 ||
          simulationName == 1 ||
          simulationName == 2 ||
          simulationName == 3 ||
          simulationName == 4 ||
          simulationName == 5 ||
          simulationName == 6 ||
          simulationName == 7 ||
          simulationName == 8 ||
          simulationName == 9 ||
          simulationName == 11 ||
          simulationName == 12 ||
          simulationName == 13 ||
          simulationName == 14 ||
          simulationName == 15 ||
          simulationName == 17 ||
          simulationName == 18 ||
          simulationName == 19 ||
          simulationName == 20 ||
          simulationName == 21 ||
          simulationName == 22 ||
          simulationName == 24 ||
          simulationName == 25 ||
          simulationName == 26 ||
          simulationName == 27 ||
          simulationName == 30 ||
          simulationName == 31 ||
          simulationName == 32 ||
          simulationName == 33 ||
          simulationName == 34 ||
          simulationName == 35 ||
          simulationName == 37 ||
          simulationName == 38 ||
          simulationName == 39 ||
          simulationName == 40 ||
          simulationName == 41 ||
          simulationName == 42 ||
          simulationName == 43 ||
          simulationName == 44 ||
          simulationName == 45 ||
          simulationName == 47 ||
          simulationName == 49 ||
          simulationName == 50 ||
          simulationName == 51 ||
          simulationName == 52 ||
          simulationName == 53
        );
    }

    /// <summary>
    /// Gibt an ob die Auswahl eines Simulationswertes aus der Liste m�glich ist
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Gibt true zur anzeige der Meldung zur�ck, ansonsten false</returns>
    [DtmFunction("gibt an ob die Auswahl eines Simulationswertes aus der Liste m�glich ist")]
    [UsedVariables("Simulation_ValueList, Simulation_Active")]
    [UsedFunctions("")]
    public bool GenericSimulationListValueVisible(DtmMethodArgument arg)
    {
      // True only while a simulation runs and the code is one of the five list-valued ones. This
      // set and the numeric set in GenericSimulationValueVisible do not overlap, so at most one of
      // the two inputs is shown.
      int simulationName = arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt;
      return
        arg.Variables.GetVariable("Simulation_Active").ValueInt == 1 &&
        (simulationName == 28 || simulationName == 29 || simulationName == 36 || simulationName == 46 || simulationName == 48);
    }

    /// <summary>
    /// Gibt an ob der Button f�r die �bernahme eines Messwertes sichtbar ist
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Gibt true zur anzeige der Meldung zur�ck, ansonsten false</returns>
    [DtmFunction("gibt an ob der Button f�r die �bernahme eines Messwertes sichtbar ist")]
    [UsedVariables("")]
    [UsedFunctions("GenericSimulationListValueVisible, GenericSimulationValueVisible")]
    public bool SimulationUpdateValueVisible(DtmMethodArgument arg)
    {
      // Shows the accept button whenever either input is visible; both checks already require
      // Simulation_Active to be 1.
      return (GenericSimulationListValueVisible(arg) || GenericSimulationValueVisible(arg));
    }

    /// <summary>
    /// Gibt an ob Simulation l�uft
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Gibt true zur anzeige der Meldung zur�ck, ansonsten false</returns>
    [DtmFunction("gibt an ob Simulation l�uft")]
    [UsedVariables("Simulation_Active")]
    [UsedFunctions("")]
    public bool SimulationMeasuredValueSelectionEnabled(DtmMethodArgument arg)
    {
      // The selection can be changed only while no simulation runs and the online info does not
      // report a simulation lock. Once a simulation is started, the code stays fixed until it is
      // stopped.
      return arg.Variables.GetVariable("Simulation_Active").ValueInt == 0 &&
        arg.Context.OnlineInfo.IsSimulationLocked==false;
    }
    
    /// <summary>
    /// Nach �nderung der Messwertauswahl wird die Einheit �bernommen
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    [DtmFunction("Nach �nderung der Messwertauswahl wird die Einheit �bernommen")]
    [UsedVariables("Simulation_MeasuredValueSelection, Level_ScaledValue_Unit, ElectronicTemperatureValue_Unit, Level_PhysicalDistanceAndHeightValues_Unit2,PA_FB1_OutScale_UnitCode, FF_FB1_OutScale_UnitCode, PA_FB2_OutScale_UnitCode, FF_FB2_OutScale_UnitCode, PA_FB3_OutScale_UnitCode, FF_FB3_OutScale_UnitCode,Level_ReliabilityValue_Unit, LayerThicknessValue_Unit, SecondCurrent_Value_Unit, SensorStaticPressureValue_Unit, FlowValue_Unit, MeasurementRateValue_Unit,DensityValue_Unit, SensorTemperatureValue_Unit, PressureValue_Unit, SensorInputVoltage_Unit, APL_SignalNoiseRatioValue_Unit")]
    [UsedFunctions("")]
    public void PostEditSimulationMeasuredValueSelection(DtmMethodArgument arg)
    {
      // For codes 7 to 9, the bus type decides whether the PA or the FF output-scale unit variable
      // supplies the unit.
      ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
      ZalvarenSubDeviceId.BusTypes eBusType = deviceId.BusType;

      // Starts from the unit that UnitList returns for HART code 57. Selection codes without a
      // case below, such as 10, 16, 23, 28, 29, 46, 48 or 53, keep this value.
      int simuUnit = UnitList.GetUnitCodeFromHart(57, arg.Context);

      switch (arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt)
      {
        case 0: // Physikal.
          // The physical unit variable is named by GetParNameSimulationPhysicalUnit, so which
          // variable is read depends on the device. Codes 39 and 40 use the same lookup.
          simuUnit = arg.Variables.GetVariable(GetParNameSimulationPhysicalUnit(arg)).ValueInt;
          break;
        case 1: // Prozent
          simuUnit = UnitList.GetUnitCodeFromHart(57, arg.Context);
          break;
        case 2: // Linearis.
          simuUnit = UnitList.GetUnitCodeFromHart(57, arg.Context);
          break;
        case 3: // Skaliert
          simuUnit = arg.Variables.GetVariable(GetParNameSimulationScaledUnit(arg)).ValueInt;
          break;
        case 4: // Strom
          // Current-output selection uses the unit that UnitList maps from HART code 39 for this
          // context.
          simuUnit = UnitList.GetUnitCodeFromHart(39, arg.Context);
          break;
        case 5: // Temperatur
          simuUnit = arg.Variables.GetVariable("ElectronicTemperatureValue_Unit").ValueInt;
          break;
        case 6: // H�he
          simuUnit = arg.Variables.GetVariable(GetParNameHeightUnit(arg)).ValueInt;
          break;
        case 7: // Feldebus 1 Schaltzustand f�r Grenzstandschalter (Ausgangswert)
          // Bus type pb selects the PA function-block unit; every other bus type falls to the FF
          // variable. Cases 8 and 9 follow the same rule.
          if (eBusType == ZalvarenSubDeviceId.BusTypes.pb)
            simuUnit = arg.Variables.GetVariable("PA_FB1_OutScale_UnitCode").ValueInt;
          else
            simuUnit = arg.Variables.GetVariable("FF_FB1_OutScale_UnitCode").ValueInt;
          break;
        case 8: // Feldebus 2 Schaltzustand f�r Grenzstandschalter (Ausgangswert)
          if (eBusType == ZalvarenSubDeviceId.BusTypes.pb)
            simuUnit = arg.Variables.GetVariable("PA_FB2_OutScale_UnitCode").ValueInt;
          else
            simuUnit = arg.Variables.GetVariable("FF_FB2_OutScale_UnitCode").ValueInt;
          break;
        case 9: // Feldebus 3 Schaltzustand f�r Grenzstandschalter (Ausgangswert)
          if (eBusType == ZalvarenSubDeviceId.BusTypes.pb)
            simuUnit = arg.Variables.GetVariable("PA_FB3_OutScale_UnitCode").ValueInt;
          else
            simuUnit = arg.Variables.GetVariable("FF_FB3_OutScale_UnitCode").ValueInt;
          break;
        case 11: // Sicherheit
          simuUnit = arg.Variables.GetVariable("Level_ReliabilityValue_Unit").ValueInt;
          break;
        case 12: // Dielektrizit�tszahl
          simuUnit = arg.Variables.GetVariable("DielectricityValue_Unit").ValueInt;
          break;
        case 13: // Tiefe Grenzniveau 1
          simuUnit = arg.Variables.GetVariable("Interface_PhysicalDistanceAndHeightValues_Unit1").ValueInt;
          break;
        case 14: // Prozentwert Grenzniveau1
          simuUnit = UnitList.GetUnitCodeFromHart(57, arg.Context);
          break;
        case 15: // Linearisierung Grenzniveau 1
          simuUnit = UnitList.GetUnitCodeFromHart(57, arg.Context);
          break;
        case 17: // Tiefe Grenzniveau 2
          simuUnit = arg.Variables.GetVariable("Interface_PhysicalDistanceAndHeightValues_Unit2").ValueInt;
          break;
        case 18: // Sicherheit Grenzniveau
          simuUnit = arg.Variables.GetVariable("Interface_ReliabilityValue_Unit").ValueInt;
          break;
        case 19: // Lagendicke
          simuUnit = arg.Variables.GetVariable("LayerThicknessValue_Unit").ValueInt;
          break;
        case 20: // Zweiter Strom
          simuUnit = arg.Variables.GetVariable("SecondCurrent_Value_Unit").ValueInt;
          break;
        case 21: // Druck
          simuUnit = arg.Variables.GetVariable("SensorStaticPressureValue_Unit").ValueInt;
          break;
        case 22: // Durchfluss
          simuUnit = arg.Variables.GetVariable("FlowValue_Unit").ValueInt;
          break;
        case 24: // Messrate
          simuUnit = arg.Variables.GetVariable("MeasurementRateValue_Unit").ValueInt;
          break;
        case 25: // Dichte
          simuUnit = arg.Variables.GetVariable("DensityValue_Unit").ValueInt;
          break;
        case 26: // Temperatur
          simuUnit = arg.Variables.GetVariable("SensorTemperatureValue_Unit").ValueInt;
          break;
        case 27: // Differenzdruck
          simuUnit = arg.Variables.GetVariable("PressureValue_Unit").ValueInt;
          break;
        case 30: // Eingangsspannung
          simuUnit = arg.Variables.GetVariable("SensorInputVoltage_Unit").ValueInt;
          break;
        case 31: // Impulsrate
        case 47:
          // Codes 31 and 47 share the unit that UnitList derives from HART code 240.
          simuUnit = UnitList.GetUnitCodeFromHart(240, arg.Context);
          break;
        case 32:
          simuUnit = arg.Variables.GetVariable("Density_ProcessTemperature_Unit").ValueInt;
          break;
        case 33:
          simuUnit = arg.Variables.GetVariable("SigProc_PmtTemperature_Unit").ValueInt;
          break;
        case 34: // APL Signal-Rausch-Abstand
          simuUnit = arg.Variables.GetVariable("APL_SignalNoiseRatioValue_Unit").ValueInt;
          break;
        case 35:
          simuUnit = arg.Variables.GetVariable("Level_PhysicalDistanceAndHeightValues_Unit1").ValueInt;
          break;
        case 36:
          // Codes 36, 37, 38, 42, 43 and 52 get fixed unit codes written directly, not read from
          // device variables.
          simuUnit = 57;
          break;
        case 37:
          simuUnit = 38;
          break;
        case 38:
          simuUnit = 57;
          break;
        case 39: // PN Feldebus: Distanz Verarbeitungswert
          simuUnit = arg.Variables.GetVariable(GetParNameSimulationPhysicalUnit(arg)).ValueInt;
          break;
        case 40:// PN Feldebus: F�llstand Verarbeitungswert
          simuUnit = arg.Variables.GetVariable(GetParNameSimulationPhysicalUnit(arg)).ValueInt;
          break;
        case 41:// PN Feldebus: Volumen Verarbeitungswert
          simuUnit = arg.Variables.GetVariable(GetParNameSimulationScaledUnit(arg)).ValueInt;
          break;
        case 42:
        case 43:
          simuUnit = 1342;
          break;
        case 44:
        case 49:
          simuUnit = arg.Variables.GetVariable("Units_DensityUnit_Unit").ValueInt;
          break;
        case 45:
          simuUnit = arg.Variables.GetVariable("Units_MassFlowUnit_Unit").ValueInt;
          break;
        case 50:
          simuUnit = arg.Variables.GetVariable("Units_MassFlowUnit_Unit").ValueInt;
          break;
        case 51:
          simuUnit = arg.Variables.GetVariable("Units_SpeedUnit_Unit").ValueInt;
          break;
        case 52:
          simuUnit = 58;
          break;
      }

      // Einheit auch ins Simulationsobjekt �bertragen
      arg.Variables.GetVariable("Simulation_Unit").ValueInt = simuUnit;

      // Schaltzustand bzw. Festwert
      switch (arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt)
      {
        // The five list-valued codes store the pre-filled value in Simulation_ValueList and all
        // other codes in Simulation_Value. This matches where GetSimulationMeasuredValue and the
        // visibility checks look.
        case 28: // Schaltzustand 1
        case 29: // Schaltzustand 2
        case 36: // Festwert: Sensorabdeckung
        case 46: // Festwert: Stufe
        case 48: // Festwert: Digital�ausgang
          // While no simulation runs, GetSimulationMeasuredValue returns the live device reading,
          // so choosing a selection pre-fills the input with the current measured value. While
          // running, it returns the value already entered, so the write leaves that value
          // unchanged.
          arg.Variables.GetVariable("Simulation_ValueList").ValueDbl = GetSimulationMeasuredValue(arg);
          break;
        default:
          arg.Variables.GetVariable("Simulation_Value").ValueDbl = GetSimulationMeasuredValue(arg);
          break;
      }
    }

    /// <summary>
    /// Messwert aus dem Eingabefeld �bernehmen
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Messwert</returns>
    [DtmFunction("Messwert aus dem Eingabefeld �bernehmen")]
    [UsedVariables("Simulation_ValueList,Simulation_Value")]
    [UsedFunctions("")]
    public double GetSimulationMeasuredValue(DtmMethodArgument arg)
    {
      // Stays 0 for codes with no case in the not-running switch, such as 10, 16, 23 or 53.
      double simuValue = 0;
      ZalvarenSubDeviceId deviceId = new ZalvarenSubDeviceId(arg.Context.DeviceTypeId);
      ZalvarenSubDeviceId.BusTypes eBusType = deviceId.BusType;

      // Running simulation: the value is the operator's entry. It is taken from the list variable
      // for codes 28, 29, 36, 46 and 48, and from the free value otherwise.
      if (arg.Variables.GetVariable("Simulation_Active").ValueInt == 1)
      {
        switch (arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt)
        {
          case 28: // Schaltzusatdn 1
          case 29: // Schaltzusatnd 2
          case 36: // Sensorabdeckung: Festwert
          case 46: // Grenzstandfestwert: Festage
          case 48: // Schaltstatus
            simuValue = arg.Variables.GetVariable("Simulation_ValueList").ValueDbl;
            break;
          default:
            simuValue = arg.Variables.GetVariable("Simulation_Value").ValueDbl;
            break;
        }
      }
      else
      {
        // Not running: the value is the live device reading for the selected code. Example: code 2
        // reads the variable named by GetParNameLinPercentValue, and code 7 on a pb device reads
        // PA_FB1_Out_Value.
        switch (arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt)
        {
          case 0: // Physikalischer Messwert
            // Codes 0 and 6 both read the variable named by GetParNamePhysicalValue.
            simuValue = arg.Variables.GetVariable(GetParNamePhysicalValue(arg)).ValueDbl;
            break;
          case 1: // F�llstand in Prozent
            simuValue = arg.Variables.GetVariable(GetParNamePercentValue(arg)).ValueDbl;
            break;
          case 2: // Linearisierter F�llstand
            simuValue = arg.Variables.GetVariable(GetParNameLinPercentValue(arg)).ValueDbl;
            break;
          case 3: // skalierter F�llstand
            simuValue = arg.Variables.GetVariable(GetParNameScaledValue(arg)).ValueDbl;
            break;
          case 4: // Signalstrom
            simuValue = arg.Variables.GetVariable(GetParNameCurrentValue(arg)).ValueDbl;
            break;
          case 5: // Temperatur
            simuValue = arg.Variables.GetVariable("ElectronicTemperatureValue_Value").ValueDbl;
            break;
          case 6: // H�he
            simuValue = arg.Variables.GetVariable(GetParNamePhysicalValue(arg)).ValueDbl;
            break;
          case 7: // Feldebus 1 Schaltzustand f�r Grenzstandschalter (Ausgangswert)
            // Same bus split as in PostEdit: pb reads the PA outputs, and any other bus type reads
            // the FF outputs.
            if (eBusType == ZalvarenSubDeviceId.BusTypes.pb)
              simuValue = arg.Variables.GetVariable("PA_FB1_Out_Value").ValueDbl;
            else
              simuValue = arg.Variables.GetVariable("FF_FB1_Out_Value").ValueDbl;
            break;
          case 8: // Feldebus 2 Schaltzustand f�r Grenzstandschalter (Ausgangswert)
            if (eBusType == ZalvarenSubDeviceId.BusTypes.pb)
              simuValue = arg.Variables.GetVariable("PA_FB2_Out_Value").ValueDbl;
            else
              simuValue = arg.Variables.GetVariable("FF_FB2_Out_Value").ValueDbl;
            break;
          case 9: // Feldebus 3 Schaltzustand f�r Grenzstandschalter (Ausgangswert)
            if (eBusType == ZalvarenSubDeviceId.BusTypes.pb)
              simuValue = arg.Variables.GetVariable("PA_FB3_Out_Value").ValueDbl;
            else
              simuValue = arg.Variables.GetVariable("FF_FB3_Out_Value").ValueDbl;
            break;
          case 11: // Sicherheit
            simuValue = arg.Variables.GetVariable("Level_ReliabilityValue_Value").ValueDbl;
            break;
          case 12: // Dielektrizit�tszahl
            simuValue = arg.Variables.GetVariable("DielectricityValue_Value").ValueDbl;
            break;
          case 13: // Tiefe Grenzniveau 1
            simuValue = arg.Variables.GetVariable("Interface_PhysicalDistanceAndHeightValues_Value1").ValueDbl;
            break;
          case 14: // Prozentwert Grenzniveau1
            simuValue = arg.Variables.GetVariable("Interface_ProportionalValueAndLinValues_Value1").ValueDbl;
            break;
          case 15: // Linearisierung Grenzniveau 1
            simuValue = arg.Variables.GetVariable("Interface_ProportionalValueAndLinValues_Value2").ValueDbl;
            break;
          case 17: // Tiefe Grenzniveau 2
            simuValue = arg.Variables.GetVariable("Interface_PhysicalDistanceAndHeightValues_Value2").ValueDbl;
            break;
          case 18: // Sicherheit Grenzniveau
            simuValue = arg.Variables.GetVariable("Interface_ReliabilityValue_Value").ValueDbl;
            break;
          case 19: // Lagendicke
            simuValue = arg.Variables.GetVariable("LayerThicknessValue_Value").ValueDbl;
            break;
          case 20: // Zweiter Strom
            simuValue = arg.Variables.GetVariable("SecondCurrent_Value_Value").ValueDbl;
            break;
          case 21: // Statischer Druck
            simuValue = arg.Variables.GetVariable("SensorStaticPressureValue_Value").ValueDbl;
            break;
          case 22: // Durchfluss
            simuValue = arg.Variables.GetVariable("FlowValue_Value").ValueDbl;
            break;
          case 24: // Messrate
            simuValue = arg.Variables.GetVariable("MeasurementRateValue_Value").ValueDbl;
            break;
          case 25: // Dichte
            simuValue = arg.Variables.GetVariable("DensityValue_Value").ValueDbl;
            break;
          case 26: // Temperatur
            simuValue = arg.Variables.GetVariable("SensorTemperatureValue_Value").ValueDbl;
            break;
          case 27: // Differenzdruck
            simuValue = arg.Variables.GetVariable("PressureValue_Value").ValueDbl;
            break;
          // Codes 28 and 29 read the device switching states here, which PostEdit then writes into
          // Simulation_ValueList.
          case 28: // Schaltzustand 1
            simuValue = arg.Variables.GetVariable("SwitchingState1_Value").ValueDbl;
            break;
          case 29: // Schaltzustand 2
            simuValue = arg.Variables.GetVariable("SwitchingState2_Value").ValueDbl;
            break;
          case 30: // Eingangsspannung
            simuValue = arg.Variables.GetVariable("SensorInputVoltage_Value").ValueDbl;
            break;
          case 31: // Impulsrate
            simuValue = arg.Variables.GetVariable("SigProc_CountrateFiltered_Value").ValueDbl;
            break;
          case 32: // Prozesstemperatur
            simuValue = arg.Variables.GetVariable("Density_ProcessTemperature_Value").ValueDbl;
            break;
          case 33: // PMT Temperatur
            simuValue = arg.Variables.GetVariable("SigProc_PmtTemperature_Value").ValueDbl;
            break;
          case 34: // APL Signal-Rausch-Abstand
            simuValue = arg.Variables.GetVariable("APL_SignalNoiseRatioValue_Value").ValueDbl;
            break;
          case 35:
            simuValue = arg.Variables.GetVariable("Level_SimulationStage_Value").ValueDbl;
            break;
          case 36:
            simuValue = arg.Variables.GetVariable("SimulationCoverageState_CoverageState").ValueDbl;
            break;
          case 37: // Frequenzwert
            simuValue = arg.Variables.GetVariable("FrequencyValue_Value").ValueDbl;
            break;
          case 38: // Amplitude 1 in Prozent
            simuValue = arg.Variables.GetVariable("AmplitudeValuePercent_Value").ValueDbl;
            break;
          case 39: // PN Feldebus: Distanz Verarbeitungswert
            simuValue = arg.Variables.GetVariable("PN_FB_Distance_ProcessValue_Value").ValueDbl;
            break;
          case 40:// PN Feldebus: F�llstand Verarbeitungswert
            simuValue = arg.Variables.GetVariable("PN_FB_Level_ProcessValue_Value").ValueDbl;
            break;
          case 41:// PN Feldebus: Volumen Verarbeitungswert
            simuValue = arg.Variables.GetVariable("PN_FB_Volume_ProcessValue_Value").ValueDbl;
            break;
          case 42:
            simuValue = arg.Variables.GetVariable("PN_FB_Percent_ProcessValue_Value").ValueDbl;
            break;
          case 43:
            simuValue = arg.Variables.GetVariable("PN_FB_LinPercent_ProcessValue_Value").ValueDbl;
            break;
          case 44:
            simuValue = arg.Variables.GetVariable("Density_TemperatureCompensated_Value").ValueDbl;
            break;
          case 45:
            simuValue = arg.Variables.GetVariable("MassFlow_FlowRateMass_Value").ValueDbl;
            break;
          case 46:
            simuValue = arg.Variables.GetVariable("PointLevel_State_Value").ValueDbl;
            break;
          case 47:
            simuValue = arg.Variables.GetVariable("Xray_State_Value").ValueDbl;
            break;
          case 48:
            simuValue = arg.Variables.GetVariable("DigitalOut_SwitchingState_Value").ValueDbl;
            break;
          case 49:
            simuValue = arg.Variables.GetVariable("MassFlow_FlowRateVolume_Value").ValueDbl;
            break;
          case 50:
            simuValue = arg.Variables.GetVariable("BeltScale_ActualLoad_Value").ValueDbl;
            break;
          case 51:
            simuValue = arg.Variables.GetVariable("BeltScale_ActualBeltSpeed_Value").ValueDbl;
            break;
          case 52:
            simuValue = arg.Variables.GetVariable("Simulation_HighVoltage_Value").ValueDbl;
            break;
          default:
            simuValue = 0;
            break;
        }
      }
      return simuValue;
    }

    /// <summary>
    /// Liefert den minimalen Messwert f�r die Anzeige
    /// </summary>
    /// <param name="arg">Argument f�r den Zugriff auf Variablen und Funktionen</param>
    /// <returns>Min.Wert</returns>
    [DtmFunction("Begrenzung Min f�r Simulationswert")]
    [UsedVariables("Simulation_MeasuredValueSelection")]
    [UsedFunctions("GetActiveSimulationName")]
    public string RangeMinSimulationValue(DtmMethodArgument arg)
    {
      // Lower input limit for the simulation value, returned as text. Codes without a case, such
      // as 10, 13 to 17, 19, 23, 28, 29 or 53, give "0".
      double range = 0;
      int selection = arg.Variables.GetVariable("Simulation_MeasuredValueSelection").ValueInt;
      switch (selection)
      {
        case 0:
          // The ?. and ?? 0 give a minimum of 0 when no variable exists under the name returned by
          // GetParNameSimulationPhysicalMin. Codes 39 and 40 use the same guarded lookup.
          range = arg.Variables.GetVariable(GetParNameSimulationPhysicalMin())?.ValueDbl ?? 0;
          break;
        case 1:
        case 2:
          // Percent and linearized percent both start at the fixed value -10.
          range = -10;
          break;
        case 4:
          // Codes 4 and 20 share the fixed minimum 3.55.
          range = 3.55;
          break;
        case 20:
          range = 3.55;
          break;
        case 30:
          range = 0;
          break;
        case 3:
          // Scaled level (code 3) and PN volume (code 41) both read
          // Simulation_ScalingLimits_MinValue.
          range = arg.Variables.GetVariable("Simulation_ScalingLimits_MinValue").ValueDbl;
          break;
        case 6:
          range = arg.Variables.GetVariable(GetParNameSimulationLevelMin()).ValueDbl;
          break;
        case 7:
        case 8:
        case 9:
        case 11:
        case 12:
        case 18:
          range = 0;
          break;
        case 21:
          range = arg.Variables.GetVariable("SimulationSensorStaticPressureValueLimits_MinValue").ValueDbl;
          break;
        case 22:
          range = arg.Variables.GetVariable("SimulationFlowLimits_MinValue").ValueDbl;
          break;
        case 24:
          range = 0;
          break;
        case 25:
          range = arg.Variables.GetVariable("SimulationSensorDensityValueLimits_MinValue").ValueDbl;
          break;
        case 27:
          range = arg.Variables.GetVariable("SimulationDifferntialPressureLimits_MinValue").ValueDbl;
          break;
        case 31:
          range = 0;
          break;
        case 34:
          // Code 34 uses the fixed minimum 4.
          range = 4;
          break;
        case 35:
          range = arg.Variables.GetVariable("Simulation_StageLimits_MinValue").ValueDbl;
          break;
        case 36:
          range = 0;
          break;
        case 37:
          range = 0;
          break;
        case 38:
          range = 0;
          break;
        case 39:
        case 40:
          range = arg.Variables.GetVariable(GetParNameSimulationPhysicalMin())?.ValueDbl ?? 0;
          break;
        case 41:
          range = arg.Variables.GetVariable("Simulation_ScalingLimits_MinValue").ValueDbl;
          break;
        case 42:
        case 43:
          range = 0;
          break;
        case 44:
        case 45:
        case 46:
        case 47:
        case 48:
        case 49:
        case 50:
        case 51:
        case 52:
          range = 0;
          break;
        case 5: // temperature
        case 26: // sensor temperature
        case 32: // process temperature
        case 33: // pmt temperature
          // Temperature codes look for a unit variable under three names in turn and take the
          // first one that exists. If none exists, the minimum stays 0.
          ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariable deviceUnits = arg.Variables.GetVariable("DeviceUnits_TemperatureUnit");
          if (deviceUnits == null)
          {
            deviceUnits = arg.Variables.GetVariable("TemperatureUnit_Unit");
            if (deviceUnits == null)
              deviceUnits = arg.Variables.GetVariable("TemperatureUnit");
          }

          if (deviceUnits != null)
          {
            // Unit codes 33 and 1002 give -76, codes 35 and 1000 give 213, and any other unit
            // gives -60. Example: ValueInt 35 returns "213".
            if (deviceUnits.ValueInt == 33)
              range = -76;
            else if (deviceUnits.ValueInt == 1002)
              range = -76;
            else if (deviceUnits.ValueInt == 35)
              range = 213;
            else if (deviceUnits.ValueInt == 1000)
              range = 213;
            else
              range = -60;
          }
          break;
      }
      // Invariant culture keeps the decimal point, so 3.55 becomes "3.55" and -10 becomes "-10" on
      // any PC locale.
      return range.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
  }
}
