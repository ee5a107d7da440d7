/*
 * Builds the data for a calibration-curve graph from the device variables in `arg`. The
 * constructor sets the axis captions, the status texts and a default plot range, and leaves the
 * point lists empty. `LoadCurve` then picks the calibration arrays and a regression formula based
 * on `ApplicationTypeSel`, and for density setups also on the table unit. It splits the configured
 * points into active and deactivated lists, asks the formula for the regression curve and its
 * correlation status, and takes the formula's graphic range when that range is non-empty. The
 * array properties, `RegressionType`, `PointsCount` and `CorrelationStatus` only hold loaded data
 * after `LoadCurve` has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
  public class ProTracLinCurve
  {
    /// <summary>
    /// Source of the `Variables` and `Dictionary` that every method reads; it is kept from the
    /// constructor so `LoadCurve` and `GetUsedVariables` can use it later.
    /// </summary>
    protected DtmMethodArgument arg;

    /// <summary>
    /// These untyped lists hold `LinearizationPoint` objects; the array properties below copy them
    /// into typed arrays for callers.
    /// </summary>
    protected ArrayList LinearizationPointsList = new ArrayList();
    protected ArrayList DeactivatedLinearizationPointsList = new ArrayList();
    protected ArrayList RegressionCurveValues = new ArrayList();
    /// <summary>
    /// Axis captions: X comes from a dictionary text, and Y is the unit name of the linearization
    /// table.
    /// </summary>
    protected string TextAxieXValue;
    protected string TextAxieYValue;

    /// <summary>
    /// These texts are built once in `AddInit` and are handed out by `CorrelationStatusText`
    /// according to the current status.
    /// </summary>
    protected string ErrorTextValue;
    protected string WarningTextValue;
    /// <summary>
    /// Plot bounds start at 0..1000 for X and 0..100 for Y, and `LoadCurve` replaces each pair only
    /// when the formula reports min &lt; max.
    /// </summary>
    protected double MinXValue;
    protected double MaxXValue;
    protected double MinYValue;
    protected double MaxYValue;
    /// <summary>
    /// Stays `notset` until `LoadCurve` reaches the point loop, and keeps its previous value when
    /// the type check there fails.
    /// </summary>
    protected ProTracLinRegressionFormularBase.CorrelationStatusEnum CorrelationStatusValue;

    public ProTracLinCurve(DtmMethodArgument arg)
    {
      this.arg = arg;
      // Runs the shared initialisation, which reads the table unit and dictionary texts through
      // `arg`.
      AddInit(arg);
    }

    protected void AddInit(DtmMethodArgument arg)
    {
      UnitList units = new UnitList(2);
      ProTracFunctions pt = new ProTracFunctions();

      // The same table unit code is read again in `LoadCurve`, where it chooses the density
      // regression formula.
      int TableUnit = pt.GetLinTableUnit(arg);
      string TableUnitText = units.Unit(TableUnit);

      TextAxieXValue = arg.Dictionary.Text("7692");
      TextAxieYValue = TableUnitText;

      // The warning and error texts each join their own heading text, a colon and a line break to
      // the same second text.
      WarningTextValue = arg.Dictionary.Text("userA_sId_200") + ":" + "\n" + arg.Dictionary.Text("userB_sId_345");
      ErrorTextValue = arg.Dictionary.Text("8028") + ":" + "\n" + arg.Dictionary.Text("userB_sId_345");

      MinXValue = 0;
      MaxXValue = 1000;
      MinYValue = 0;
      MaxYValue = 100;

      // Assigns fresh empty lists, so the array properties return empty arrays until `LoadCurve`
      // fills them.
      RegressionCurveValues = new ArrayList();
      LinearizationPointsList = new ArrayList();
      DeactivatedLinearizationPointsList = new ArrayList();
      // With `notset`, `CorrelationStatusText` returns an empty string.
      CorrelationStatusValue = ProTracLinRegressionFormularBase.CorrelationStatusEnum.notset;
    }

    public string TextAxieX
    {
      get
      {
        return TextAxieXValue;
      }
    }
    public string TextAxieY
    {
      get
      {
        return TextAxieYValue;
      }
    }
    /// <summary>
    /// Only `warning` and `error` map to a text; every other status, including `notset`, gives "".
    /// </summary>
    public string CorrelationStatusText
    {
      get
      {
        switch (this.CorrelationStatus)
        {
          case ProTracLinRegressionFormularBase.CorrelationStatusEnum.warning: return WarningTextValue;
          case ProTracLinRegressionFormularBase.CorrelationStatusEnum.error: return ErrorTextValue;
        }
        return "";
      }
    }

    public double MinX
    {
      get
      {
        return MinXValue;
      }
    }
    public double MaxX
    {
      get
      {
        return MaxXValue;
      }
    }
    public double MinY
    {
      get
      {
        return MinYValue;
      }
    }
    public double MaxY
    {
      get
      {
        return MaxYValue;
      }
    }
    /// <summary>
    /// Set by `LoadCurve` to the configured point count, which includes deactivated points; it is 0
    /// before the first load.
    /// </summary>
    public int PointsCount { get; internal set; }
    public ProTracLinRegressionFormularBase.CorrelationStatusEnum CorrelationStatus
    {
      get
      {
        return CorrelationStatusValue;
      }
    }
    /// <summary>
    /// Builds a new array on every call, so resizing or replacing entries in the returned array
    /// leaves the internal list unchanged.
    /// </summary>
    public LinearizationPoint[] LinearizationPoints
    {
      get
      {
        LinearizationPoint[] LinearizationPoints;
        LinearizationPoints = new LinearizationPoint[LinearizationPointsList.Count];
        LinearizationPointsList.CopyTo(LinearizationPoints);
        return LinearizationPoints;
      }
    }
    public LinearizationPoint[] DeactivatedLinearizationPoints
    {
      get
      {
        LinearizationPoint[] DeactivatedLinearizationPoints;
        DeactivatedLinearizationPoints = new LinearizationPoint[DeactivatedLinearizationPointsList.Count];
        DeactivatedLinearizationPointsList.CopyTo(DeactivatedLinearizationPoints);
        return DeactivatedLinearizationPoints;
      }
    }
    public LinearizationPoint[] RegressionCurve
    {
      get
      {
        LinearizationPoint[] RegressionCurve;
        RegressionCurve = new LinearizationPoint[RegressionCurveValues.Count];
        RegressionCurveValues.CopyTo(RegressionCurve);
        return RegressionCurve;
      }
    }

    /// <summary>
    /// Null until `LoadCurve` runs; each branch there sets it to the name of the chosen formula.
    /// </summary>
    public string RegressionType { get; private set; }

    /// <summary>
    /// Creates a temporary instance only to call the instance method; this still runs `AddInit`,
    /// including its table-unit and dictionary reads.
    /// </summary>
    public static string[] GetUsedVariables(DtmMethodArgument arg)
    {
      ProTracLinCurve ptlc = new ProTracLinCurve(arg);
      return ptlc.GetUsedVariables();
    }

    /// <summary>
    /// Returns variable names according to `ApplicationTypeSel`. For weigh applications the flow or
    /// mass array is chosen with the same `WeighAdjustUnitMassFlow` test that `LoadCurve` uses.
    /// Level and summation-slave add nothing beyond the selector. Every other value adds the six
    /// density-related names.
    /// </summary>
    public string[] GetUsedVariables()
    {
      var names = new ArrayList();

      names.Add("ApplicationTypeSel");
      ProTracFunctions ptf = new ProTracFunctions();
      // Any integer that is not a listed enum member falls to the `default` branch.
      switch ((ProTracFunctions.Applications)arg.Variables.GetVariable("ApplicationTypeSel").ValueInt)
      {
        case ProTracFunctions.Applications.weighScale:
        case ProTracFunctions.Applications.weighScaleSumSlave:
          names.Add("WeighCalibrationPointCountRate");
          if (ptf.WeighAdjustUnitMassFlow(arg))
          {
            names.Add("WeighCalibrationPointFlow");
          }
          else
          {
            names.Add("WeighCalibrationPointMass");
          }
          names.Add("WeighCalibrationPointActive");
          names.Add("WeighCalibrationPoints");
          names.Add("WeighCalibrationNullRate");
          break;
        case ProTracFunctions.Applications.level:
        case ProTracFunctions.Applications.summationSlave:
          // keine weiteren
          break;
        default:
          names.Add("AdjDensityAbsCoeff");
          names.Add("SourceTypeSel");
          names.Add("AbsorptionCoeffizientCO60");
          names.Add("AbsorptionCoeffizientCS137");
          names.Add("DensityPipeDiameter");
          names.Add("DensityPipeDiameterUnit");
          break;
      }

      // `ToArray(typeof(string))` returns an `Array` whose elements are strings, so the cast to
      // `string[]` holds.
      return (string[])names.ToArray(typeof(string));
    }
    /// <summary>
    /// Rebuilds all curve data from the current variables: it chooses the X, Y and active arrays
    /// plus a regression formula, fills the two point lists, computes the regression curve and
    /// status, and then adjusts the plot bounds and `PointsCount`.
    /// </summary>
    public void LoadCurve()
    {
      // Clearing first lets `LoadCurve` be called repeatedly without points from an earlier load
      // piling up.
      LinearizationPointsList.Clear();
      DeactivatedLinearizationPointsList.Clear();
      RegressionCurveValues.Clear();

      ProTracFunctions pt = new ProTracFunctions();
      ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray CalibrationPointX, CalibrationPointY, CalibrationPointActive;
      int CalibrationPointCount;

      UnitList units = new UnitList(2);

      int TableUnit = pt.GetLinTableUnit(arg);

      string TableUnitText = units.Unit(TableUnit);
      ProTracLinRegressionFormularBase CorrelationFormular;
      // These start as NaN. Any value the density branch cannot read stays NaN and is passed to
      // the formula that way.
      double AbsorptionCoeffizient = double.NaN;
      double DensityPipeDiameterMM = double.NaN;
      double DensityCarrierSGG96 = double.NaN;
      double DensityProductSGG96 = double.NaN;

      if (
        (ProTracFunctions.Applications)arg.Variables.GetVariable("ApplicationTypeSel").ValueInt == ProTracFunctions.Applications.level
        || (ProTracFunctions.Applications)arg.Variables.GetVariable("ApplicationTypeSel").ValueInt == ProTracFunctions.Applications.summationSlave
      )
      {
        // Level and summation-slave use the level arrays with a linear formula.
        CalibrationPointX = arg.Variables.GetVariable("LevelCalibrationPointX") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        CalibrationPointY = arg.Variables.GetVariable("LevelCalibrationPointY") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        CalibrationPointActive = arg.Variables.GetVariable("LevelCalibrationPointActive") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        RegressionType = "linear";
        CalibrationPointCount = arg.Variables.GetVariable("LevelCalibrationPoints").ValueInt;

        CorrelationFormular = new ProTracLinRegressionFormularLinear();
      }
      else if (
        (ProTracFunctions.Applications)arg.Variables.GetVariable("ApplicationTypeSel").ValueInt == ProTracFunctions.Applications.weighScale
        || (ProTracFunctions.Applications)arg.Variables.GetVariable("ApplicationTypeSel").ValueInt == ProTracFunctions.Applications.weighScaleSumSlave
      )
      {
        // Weigh applications plot count rate against either flow or mass, matching the choice made
        // in `GetUsedVariables`.
        CalibrationPointX = arg.Variables.GetVariable("WeighCalibrationPointCountRate") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        if (pt.WeighAdjustUnitMassFlow(arg))
        {
          CalibrationPointY = arg.Variables.GetVariable("WeighCalibrationPointFlow") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        }
        else
        {
          CalibrationPointY = arg.Variables.GetVariable("WeighCalibrationPointMass") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        }
        CalibrationPointActive = arg.Variables.GetVariable("WeighCalibrationPointActive") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        CalibrationPointCount = arg.Variables.GetVariable("WeighCalibrationPoints").ValueInt;
        // The null rate is read here only because the weightrac formula takes it in its
        // constructor.
        double NullRateMassFlowKGH = arg.Variables.GetVariable("WeighCalibrationNullRate").ValueDbl;
        RegressionType = "weightrac";

        CorrelationFormular = new ProTracLinRegressionFormularWeightrac(NullRateMassFlowKGH);
      }
      else
      {
        // Any exception while reading the absorption coefficient or the diameter is swallowed.
        // Values read before the failure keep their values, and the rest stay NaN.
        try
        {
          // A user-adjusted coefficient, meaning any status other than `defaultData`, takes
          // priority. Otherwise `SourceTypeSel` equal to 2 selects the CO60 coefficient, and any
          // other value selects CS137.
          if (arg.Variables.GetVariable("AdjDensityAbsCoeff").Status != ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.defaultData)
          {
            AbsorptionCoeffizient = arg.Variables.GetVariable("AdjDensityAbsCoeff").ValueDbl;
          }
          else if (
            arg.Variables.GetVariable("SourceTypeSel").ValueInt == 2)
          {
            AbsorptionCoeffizient = arg.Variables.GetVariable("AbsorptionCoeffizientCO60").ValueDbl;
          }
          else
          {
            AbsorptionCoeffizient = arg.Variables.GetVariable("AbsorptionCoeffizientCS137").ValueDbl;
          }

          // The diameter is converted only when the variable exists, from its stored unit to unit
          // code 45; otherwise it stays NaN.
          if (arg.Variables.GetVariable("DensityPipeDiameter") != null)
          {
            DensityPipeDiameterMM = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityPipeDiameter").ValueDbl,
              arg.Variables.GetVariable("DensityPipeDiameterUnit").ValueInt,
              45, null);
          }
        }
        catch
        {
        }
        // The table unit code selects the density formula; for example, 101 gives "degBrix". Any
        // code not listed gives the exponential formula. These reads are outside the try block, so
        // a failing variable read here propagates to the caller.
        switch (TableUnit)
        {
          case 101:                                                                       // degBrix-Tabelle
            RegressionType = "degBrix";
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularDegBrix(DensityPipeDiameterMM, AbsorptionCoeffizient);
            break;
          case 103:                                                                       // degBaumeLt-Tabelle
            RegressionType = "degBaumeLt";
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularDegBaumeLt(DensityPipeDiameterMM, AbsorptionCoeffizient);
            break;
          case 102:                                                                       // degBaumeHt-Tabelle
            RegressionType = "degBaumeHt";
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularDegBaumeHt(DensityPipeDiameterMM, AbsorptionCoeffizient);
            break;
          case 105:                                                                       // %-Sol/Wt-Tabelle
            // The %-Sol/Wt, %-Sol/Vol and KgA cases convert both the carrier and the product
            // density to unit code 96 before building their formula.
            DensityCarrierSGG96 = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityConcentrationCarrier").ValueDbl,
              arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt,
              96, null);                                 // Density raw value to g/cm³

            DensityProductSGG96 = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityConcentrationProduct").ValueDbl,
              arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt,
              96, null);                                  // Density raw value to g/cm³

            RegressionType = "percentSolWt";
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularPercentSolWt(DensityPipeDiameterMM, AbsorptionCoeffizient,
                                                                                                         DensityCarrierSGG96, DensityProductSGG96);
            break;
          case 106:                                                                       // %-Sol/Vol-Tabelle
            DensityCarrierSGG96 = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityConcentrationCarrier").ValueDbl,
              arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt,
              96, null);                                 // Density raw value to g/cm³

            DensityProductSGG96 = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityConcentrationProduct").ValueDbl,
              arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt,
              96, null);                                  // Density raw value to g/cm³

            RegressionType = "percentSolVol";
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularPercentSolVol(DensityPipeDiameterMM, AbsorptionCoeffizient,
                                                                                                         DensityCarrierSGG96, DensityProductSGG96);
            break;
          case 104:                                                                       // degAPI-Tabelle
            RegressionType = "API";
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularApi(DensityPipeDiameterMM, AbsorptionCoeffizient);
            break;
          // The PPA case converts both densities to unit code 93 instead of 96.
          case 246:
            RegressionType = "PPA";
            DensityCarrierSGG96 = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityConcentrationCarrier").ValueDbl,
              arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt,
              93, null);

            DensityProductSGG96 = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityConcentrationProduct").ValueDbl,
              arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt,
              93, null);
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularPpa(
              DensityPipeDiameterMM, AbsorptionCoeffizient, DensityCarrierSGG96, DensityProductSGG96);
            break;

          case 249:                                                                       // KgA-Kalter-A-Konstante-Korn-Kurve-Tabelle
            RegressionType = "KgA";
            DensityCarrierSGG96 = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityConcentrationCarrier").ValueDbl,
              arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt,
              96, null);
            DensityProductSGG96 = UnitConversionTable.ConvertUnit(
              arg.Variables.GetVariable("DensityConcentrationProduct").ValueDbl,
              arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt,
              96, null);
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularKga(DensityPipeDiameterMM, AbsorptionCoeffizient,
                                                                                                  DensityCarrierSGG96, DensityProductSGG96);
            break;
          default:
            RegressionType = "exponentiell";
            CorrelationFormular = (ProTracLinRegressionFormularBase)new ProTracLinRegressionFormularExponentiell(DensityPipeDiameterMM, AbsorptionCoeffizient);
            break;
        }

        // The density arrays are read after the formula is chosen. Because of the `as` casts, a
        // variable that is not an `InstanceVariableArray` gives null here.
        CalibrationPointX = arg.Variables.GetVariable("DensityCalibrationPointX") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        CalibrationPointY = arg.Variables.GetVariable("DensityCalibrationPointY") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        CalibrationPointActive = arg.Variables.GetVariable("DensityCalibrationPointActive") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
        CalibrationPointCount = arg.Variables.GetVariable("DensityCalibrationPoints").ValueInt;
      }

      // Sicherheitscheck
      if (
        (CalibrationPointY.GetType().ToString().EndsWith("InstanceVariableArray"))
        && (CalibrationPointX.GetType().ToString().EndsWith("InstanceVariableArray"))
      )
      {
        // Points are loaded only when both X and Y have a type name ending in
        // `InstanceVariableArray`. Otherwise the lists stay empty and the status keeps its
        // previous value. The active array is optional: when it is null or of another type, every
        // point counts as active.
        bool ActiveVariableexist = false;
        if ((CalibrationPointActive != null) && (CalibrationPointActive.GetType().ToString().EndsWith("InstanceVariableArray")))
        {
          ActiveVariableexist = true;
        }

        // Indexes all three arrays from 0 to `CalibrationPointCount`-1. For example, with a count
        // of 3 and active values 1, 0, 5, points 0 and 2 are active and point 1 is deactivated.
        for (int i = 0; i < CalibrationPointCount; i++)
        {
          bool ActiveLinearisationPoint = true;
          // Only a value of exactly 0 deactivates a point; any other value keeps it active.
          if ((ActiveVariableexist) && (CalibrationPointActive.Variables[i].ValueInt == 0))
          {
            ActiveLinearisationPoint = false;
          }

          if (ActiveLinearisationPoint)
          {
            LinearizationPointsList.Add(new LinearizationPoint(CalibrationPointX.Variables[i].ValueDbl, CalibrationPointY.Variables[i].ValueDbl, true));
          }
          else
          {
            DeactivatedLinearizationPointsList.Add(new LinearizationPoint(CalibrationPointX.Variables[i].ValueDbl, CalibrationPointY.Variables[i].ValueDbl, false));
          }
        }

        // Only the active points go to the formula, since `LinearizationPoints` copies the active
        // list. The status is read from the formula after that curve call.
        RegressionCurveValues.AddRange(CorrelationFormular.GetRegressionCurve(LinearizationPoints));
        CorrelationStatusValue = CorrelationFormular.CorrelationStatus;
      }

      // Bounds change only when min < max. If the formula reports 0 and 0, or NaN (every NaN
      // comparison is false), the previous X range is kept, which is 0..1000 after the
      // constructor.
      if (CorrelationFormular.MinXGraphic < CorrelationFormular.MaxXGraphic)
      {
        MinXValue = CorrelationFormular.MinXGraphic;
        MaxXValue = CorrelationFormular.MaxXGraphic;
      }

      // The Y range follows the same rule, keeping 0..100 or the previous range when the formula's
      // range is empty or NaN.
      if (CorrelationFormular.MinYGraphic < CorrelationFormular.MaxYGraphic)
      {
        MinYValue = CorrelationFormular.MinYGraphic;
        MaxYValue = CorrelationFormular.MaxYGraphic;
      }

      // Counts every configured point, active or not, even when the type check skipped loading
      // them.
      PointsCount = CalibrationPointCount;
    }
  }
}
