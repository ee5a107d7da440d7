using System;
using System.Collections;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    /// <summary>
    /// Reads the linearization curve from the configuration.
    /// Determines the unit of the X and Y axis.
    /// Determines the status of the quality of the linearization curve (warning, error, ok).
    /// </summary>
    public class P3TracLinCurve
    {
        /// <summary>
        /// The method argument with access to the variables and the dictionary.
        /// </summary>
        protected DtmMethodArgument arg;

        /// <summary>
        /// The text of the X axis.
        /// </summary>
        protected string TextAxieXValue = null;

        /// <summary>
        /// The text of the Y axis.
        /// </summary>
        protected string TextAxieYValue = null;

        /// <summary>
        /// The error text if the linearization curves quality is bad.
        /// </summary>
        protected string ErrorTextValue = null;

        /// <summary>
        /// The warning text if the linearization curves quality is improvable.
        /// </summary>
        protected string WarningTextValue = null;

        /// <summary>
        /// The minimum value of the X axis.
        /// </summary>
        protected double MinXValue = double.NaN;

        /// <summary>
        /// The maximum value of the X axis.
        /// </summary>
        protected double MaxXValue = double.NaN;

        /// <summary>
        /// The minimum value of the Y axis.
        /// </summary>
        protected double MinYValue = double.NaN;

        /// <summary>
        /// The maximum value of the Y axis.
        /// </summary>
        protected double MaxYValue = double.NaN;

        /// <summary>
        /// The quality status of the linearization curve.
        /// </summary>
        protected ProTracLinRegressionFormularBase.CorrelationStatusEnum CorrelationStatusValue =
            ProTracLinRegressionFormularBase.CorrelationStatusEnum.notset;

        /// <summary>
        /// The points, the linearization curve was computed from.
        /// </summary>
        protected ArrayList LinearizationPointsList = new ArrayList();

        /// <summary>
        /// Points to define areas without any data
        /// </summary>
        protected ArrayList DeactivatedLinearizationPointsList = new ArrayList();

        /// <summary>
        /// The points, which draws the linearization curve to a graphic tool.
        /// </summary>
        protected ArrayList RegressionCurveValues = new ArrayList();

        /// <summary>
        /// Initializes the linearization curve.
        /// </summary>
        /// <param name="arg"></param>
        public P3TracLinCurve(DtmMethodArgument arg)
        {
            // The argument is kept because LoadCurve and GetUsedVariables read variables through
            // it after construction.
            this.arg = arg;
            // Axis texts, default ranges and empty point lists are set here, so a chart can be
            // drawn before LoadCurve has run.
            AddInit(arg);
        }

        /// <summary>
        /// Initializes the units of X and Y axis.
        /// Initializes the error and warning text and the minimum and maximum.
        /// </summary>
        /// <param name="arg"></param>
        protected void AddInit(DtmMethodArgument arg)
        {
            UnitList UnitListObj = new UnitList(2);
            P3TracFunctions p3TracFunctions = new P3TracFunctions();
            // The Y axis unit is the unit of the linearization table; the same unit later selects
            // the regression formula in LoadCurve.
            int LinTableUnit = p3TracFunctions.GetLinTableUnit(arg);
            string LinTableUnitTxt = UnitListObj.Unit(LinTableUnit);

            this.TextAxieXValue = arg.Dictionary.Text("7692");
            this.TextAxieYValue = LinTableUnitTxt;
            // Warning and error texts share the second dictionary text and differ only in the
            // heading text before the colon.
            this.WarningTextValue = arg.Dictionary.Text("roland_sId_200") + ":\n" + arg.Dictionary.Text("axel_sId_345");
            this.ErrorTextValue = arg.Dictionary.Text("8028") + ":\n" + arg.Dictionary.Text("axel_sId_345");
            // Default chart range is 0..1000 on X and 0..100 on Y; LoadCurve replaces a range only
            // when the formula reports a non-empty one.
            this.MinXValue = 0;
            this.MaxXValue = 1000;
            this.MinYValue = 0;
            this.MaxYValue = 100;
            this.RegressionCurveValues = new ArrayList();
            this.LinearizationPointsList = new ArrayList();
            this.DeactivatedLinearizationPointsList = new ArrayList();
            // Status stays notset until a curve is loaded, so CorrelationStatusText returns an
            // empty string until then.
            this.CorrelationStatusValue = ProTracLinRegressionFormularBase.CorrelationStatusEnum.notset;
        }

        /// <summary>
        /// Gets the unit text of the X axis.
        /// </summary>
        public string TextAxieX
        {
            get
            {
                return (TextAxieXValue);
            }
        }

        /// <summary>
        /// Gets the unit text of the Y axis.
        /// </summary>
        public string TextAxieY
        {
            get
            {
                return (TextAxieYValue);
            }
        }

        /// <summary>
        /// Gets the quality of the linearization curve as a text.
        /// </summary>
        public string CorrelationStatusText
        {
            get
            {
                // Only warning and error carry a text; notset and any other status give an empty
                // string, never null.
                switch (this.CorrelationStatus)
                {
                    case ProTracLinRegressionFormularBase.CorrelationStatusEnum.warning:
                        return (this.WarningTextValue);

                    case ProTracLinRegressionFormularBase.CorrelationStatusEnum.error:
                        return (this.ErrorTextValue);

                    default:
                        return ("");
                }
            }
        }

        /// <summary>
        /// Gets the minimum value of the X axis.
        /// </summary>
        public double MinX
        {
            get
            {
                return (MinXValue);
            }
        }

        /// <summary>
        /// Gets the maximum value of the X axis.
        /// </summary>
        public double MaxX
        {
            get
            {
                return (MaxXValue);
            }
        }

        /// <summary>
        /// Gets the minimum value of the Y axis.
        /// </summary>
        public double MinY
        {
            get
            {
                return (MinYValue);
            }
        }

        /// <summary>
        /// Gets the maximum value of the Y axis.
        /// </summary>
        public double MaxY
        {
            get
            {
                return (MaxYValue);
            }
        }

        /// <summary>
        /// Gets the number of calibration points.
        /// </summary>
        public int PointsCount
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets the quality of the linearization curve.
        /// </summary>
        public ProTracLinRegressionFormularBase.CorrelationStatusEnum CorrelationStatus
        {
            get
            {
                return (CorrelationStatusValue);
            }
        }

        /// <summary>
        /// Gets the linearization points.
        /// </summary>
        public LinearizationPoint[] LinearizationPoints
        {
            get
            {
                // A fresh array is built on every call, so callers can change it without touching
                // the internal list.
                LinearizationPoint[] Linearizationpoints = new LinearizationPoint[this.LinearizationPointsList.Count];
                this.LinearizationPointsList.CopyTo(Linearizationpoints);
                return (Linearizationpoints);
            }
        }

        /// <summary>
        /// Gets the deactivated linearization points.
        /// </summary>
        public LinearizationPoint[] DeactivatedLinearizationPoints
        {
            get
            {
                LinearizationPoint[] Linearizationpoints = new LinearizationPoint[this.DeactivatedLinearizationPointsList.Count];
                this.DeactivatedLinearizationPointsList.CopyTo(Linearizationpoints);
                return (Linearizationpoints);
            }
        }

        /// <summary>
        /// Gets the points of the linearization curve.
        /// </summary>
        public LinearizationPoint[] RegressionCurve
        {
            get
            {
                LinearizationPoint[] CurveList = new LinearizationPoint[this.RegressionCurveValues.Count];
                this.RegressionCurveValues.CopyTo(CurveList);
                return (CurveList);
            }
        }

        /// <summary>
        /// Gets the regression type simple: linear, exponential
        /// </summary>
        public string RegressionType
        {
            get;
            private set;
        }


        /// <summary>
        /// Gets the variable for which the status should be initialized.
        /// </summary>
        /// <param name="arg"></param>
        public static string[] GetUsedVariables(DtmMethodArgument arg)
        {
            // A temporary instance is built only to reach the instance method; its constructor
            // also reads the unit and dictionary texts.
            P3TracLinCurve p3TracLinCurveObj = new P3TracLinCurve(arg);
            return (p3TracLinCurveObj.GetUsedVariables());
        }

        /// <summary>
        /// Gets the variable for which the status should be initialized.
        /// </summary>
        public string[] GetUsedVariables()
        {
            ArrayList usedVariables = new ArrayList();
            usedVariables.Add("ApplicationTypeSel");

            P3TracFunctions p3Tracfunctions = new P3TracFunctions();
            // Application value 1 adds no density variables; every other application value adds
            // them, including weigh scale, not only density.
            if (arg.Variables.GetVariable("Measurement_Application_ApplicationSelect").ValueInt != (int)P3TracFunctions.Applications.level)
            {
                usedVariables.Add("Density_CalculatedAbsorptionCoefficient_Value");
                usedVariables.Add("SourceDecay_RadiationSource_Type");
                usedVariables.Add("Density_AbsorptionCoefficientCO60_Value");
                usedVariables.Add("Density_AbsorptionCoefficientCS137_Value");
                usedVariables.Add("Density_ThicknessOfProcessMaterial_Value");
                usedVariables.Add("Units_DistanceUnit_Unit");
            }
            // ApplicationTypeSel is always the first entry, whatever the application.
            return ((string[])usedVariables.ToArray(typeof(string)));
        }

        /// <summary>
        /// Loads the regression curve from the configuration.
        /// Determines the points for displaying the regression curve.
        /// Determines the graphic range of the curve.
        /// </summary>
        public void LoadCurve()
        {
            // Reset variables
            LinearizationPointsList.Clear();
            // All three lists are cleared first, so calling LoadCurve again never duplicates
            // points.
            DeactivatedLinearizationPointsList.Clear();
            RegressionCurveValues.Clear();

            P3TracFunctions linTableEvaluator = new P3TracFunctions();

            // used linearization parameters, dependent on application
            Runtime.Variables.InstanceVariableArray CalibrationPointX;
            Runtime.Variables.InstanceVariableArray CalibrationPointY;
            Runtime.Variables.InstanceVariableArray CalibrationPointActive;
            int NumberPoints;

            // create formular object, dependent on type of linearization table
            UnitList UnitListObj = new UnitList(2);
            int LinTableUnit = linTableEvaluator.GetLinTableUnit(arg);
            string LinTableUnitTxt = UnitListObj.Unit(LinTableUnit);
            ProTracLinRegressionFormularBase RegressionFormularObj;

            double ABScoefficient = double.NaN;     // Absorptionskoeffizient
            double ThicknessOfMaterial = double.NaN;   // Messweglänge
            double DensityConcentrationCarrier = double.NaN;  // Konzentration Träger
            double DensityConcentrationProduct = double.NaN;  // Konzentration Produkt

            // Calculate equation constants
            P3TracFunctions.Applications currentApplication = (P3TracFunctions.Applications)arg.Variables.GetVariable("Measurement_Application_ApplicationSelect").ValueInt;
            // Each branch must assign the X, Y and active arrays, the point count and the formula;
            // later steps use them without checks.
            if (currentApplication == P3TracFunctions.Applications.level)
            {
                ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables calibrationVariables = arg.Variables;
                CalibrationPointX = calibrationVariables.GetVariable("LevelCalibrationPointX") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                CalibrationPointY = calibrationVariables.GetVariable("LevelCalibrationPointY") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                CalibrationPointActive = calibrationVariables.GetVariable("LevelCalibrationPointActive") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                RegressionType = "linear";
                NumberPoints = arg.Variables.GetVariable("LevelCalibrationPoints").ValueInt;
                RegressionFormularObj = new ProTracLinRegressionFormularLinear();
            }
            else if (currentApplication == P3TracFunctions.Applications.weighScale)
            {
                ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables calibrationVariables = arg.Variables;
                CalibrationPointX = calibrationVariables.GetVariable("WeighCalibrationPointCountRate") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                // For weigh scales the Y values come from the flow array or the mass array,
                // depending on the mass flow setting.
                if (linTableEvaluator.WeighAdjustUnitMassFlow(arg))
                {
                    CalibrationPointY = calibrationVariables.GetVariable("WeighCalibrationPointFlow") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                }
                else
                {
                    CalibrationPointY = calibrationVariables.GetVariable("WeighCalibrationPointMass") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                }
                CalibrationPointActive = calibrationVariables.GetVariable("WeighCalibrationPointActive") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                NumberPoints = arg.Variables.GetVariable("WeighCalibrationPoints").ValueInt;

                // The zero adjustment count rate is passed to the weigh formula as its zero point.
                double ZeroExit = arg.Variables.GetVariable("BeltScale_ZeroAdjustmentCountrate_Value").ValueDbl;
                RegressionType = "weightrac";
                RegressionFormularObj = new ProTracLinRegressionFormularWeightrac(ZeroExit);
            }
            else
            {
                // Any failure while reading the absorption coefficient or thickness is swallowed;
                // the value that failed stays NaN and is still passed on to the formula.
                try
                {
                    // A coefficient still holding default data is not used; the value for the
                    // chosen source type is read instead (2 selects the CO60 value, anything else
                    // the CS137 value).
                    if (arg.Variables.GetVariable("Density_CalculatedAbsorptionCoefficient_Value").Status != ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariables.InstanceDataStatusTypes.defaultData)
                    {
                        ABScoefficient = arg.Variables.GetVariable("Density_CalculatedAbsorptionCoefficient_Value").ValueDbl;
                    }
                    else
                    {
                        // P3intern - Ro-Wert im dtmSuite berechnen - weil Exception bei neu erstellten Projekten
                        if (arg.Variables.GetVariable("SourceTypeSel").ValueInt == 2)
                        {
                            // CO60
                            ABScoefficient = arg.Variables.GetVariable("AbsorptionCoeffizientCO60").ValueDbl;
                        }
                        else
                        {
                            // CS137
                            ABScoefficient = arg.Variables.GetVariable("AbsorptionCoeffizientCS137").ValueDbl;
                        }
                    }
                    if (arg.Variables.GetVariable("Density_ThicknessOfProcessMaterial_Value") != null)
                    {
                        // The thickness is converted from the chosen distance unit to the unit
                        // table entry distanceUnit45mm before the formula gets it.
                        ThicknessOfMaterial = UnitConversionTable.ConvertUnit(
                            arg.Variables.GetVariable("Density_ThicknessOfProcessMaterial_Value").ValueDbl,
                            arg.Variables.GetVariable("Units_DistanceUnit_Unit").ValueInt,
                            stdUnitTableNumberTypeEnum.distanceUnit45mm,
                            null
                            );
                    }
                }
                catch
                { }

                // The table unit code picks the formula; any code not listed falls back to the
                // exponential formula.
                switch (LinTableUnit)
                {
                    case 101: // °Brix
                        RegressionType = "degBrix";
                        RegressionFormularObj = new ProTracLinRegressionFormularDegBrix(ThicknessOfMaterial, ABScoefficient);
                        break;
                    case 103: // °Be lt
                        RegressionType = "degBaumeLt";
                        RegressionFormularObj = new ProTracLinRegressionFormularDegBaumeLt(ThicknessOfMaterial, ABScoefficient);
                        break;
                    case 102: // °Be ht
                        RegressionType = "degBaumeHt";
                        RegressionFormularObj = new ProTracLinRegressionFormularDegBaumeHt(ThicknessOfMaterial, ABScoefficient);
                        break;
                    case 105: // % sol.wt.
                        // Concentration values are converted with the same unit variable into the
                        // density96KgPerM3 table entry.
                        DensityConcentrationCarrier = UnitConversionTable.ConvertUnit
                        (
                            arg.Variables.GetVariable("DensityConcentrationCarrier").ValueDbl
                            , arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt
                            , stdUnitTableNumberTypeEnum.density96KgPerM3
                            , null
                        );
                        DensityConcentrationProduct = UnitConversionTable.ConvertUnit
                        (
                            arg.Variables.GetVariable("DensityConcentrationProduct").ValueDbl
                            , arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt
                            , stdUnitTableNumberTypeEnum.density96KgPerM3
                            , null
                        );

                        RegressionType = "percentSolWt";
                        RegressionFormularObj = new ProTracLinRegressionFormularPercentSolWt(ThicknessOfMaterial, ABScoefficient, DensityConcentrationCarrier, DensityConcentrationProduct);
                        break;
                    case 106: // % sol.vol.
                        DensityConcentrationCarrier = UnitConversionTable.ConvertUnit
                        (
                            arg.Variables.GetVariable("DensityConcentrationCarrier").ValueDbl
                            , arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt
                            , stdUnitTableNumberTypeEnum.density96KgPerM3
                            , null
                        );
                        DensityConcentrationProduct = UnitConversionTable.ConvertUnit
                        (
                            arg.Variables.GetVariable("DensityConcentrationProduct").ValueDbl
                            , arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt
                            , stdUnitTableNumberTypeEnum.density96KgPerM3
                            , null
                        );

                        RegressionType = "percentSolVol";
                        RegressionFormularObj = new ProTracLinRegressionFormularPercentSolVol(ThicknessOfMaterial, ABScoefficient, DensityConcentrationCarrier, DensityConcentrationProduct);
                        break;
                    case 104: // API (1.0..100)
                        RegressionType = "API";
                        RegressionFormularObj = new ProTracLinRegressionFormularApi(ThicknessOfMaterial, ABScoefficient);
                        break;
                    case 246: // °Plato
                        RegressionType = "PPA";
                        // Unlike the other concentration cases, Plato converts into the
                        // density93KgPerM3 table entry.
                        DensityConcentrationCarrier = UnitConversionTable.ConvertUnit
                        (
                            arg.Variables.GetVariable("DensityConcentrationCarrier").ValueDbl
                            , arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt
                            , stdUnitTableNumberTypeEnum.density93KgPerM3
                            , null
                        );
                        DensityConcentrationProduct = UnitConversionTable.ConvertUnit
                        (
                            arg.Variables.GetVariable("DensityConcentrationProduct").ValueDbl
                            , arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt
                            , stdUnitTableNumberTypeEnum.density93KgPerM3
                            , null
                        );
                        RegressionFormularObj = new ProTracLinRegressionFormularPpa(ThicknessOfMaterial, ABScoefficient, DensityConcentrationCarrier,
                        DensityConcentrationProduct);
                        break;
                    case 249: // °GaB (Alko)
                        RegressionType = "KgA";

                        DensityConcentrationCarrier = UnitConversionTable.ConvertUnit
                        (
                            arg.Variables.GetVariable("DensityConcentrationCarrier").ValueDbl
                            , arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt
                            , stdUnitTableNumberTypeEnum.density96KgPerM3
                            , null
                        );
                        DensityConcentrationProduct = UnitConversionTable.ConvertUnit
                        (
                            arg.Variables.GetVariable("DensityConcentrationProduct").ValueDbl
                            , arg.Variables.GetVariable("DensityConcentrationUnit").ValueInt
                            , stdUnitTableNumberTypeEnum.density96KgPerM3
                            , null
                        );

                        RegressionFormularObj = new ProTracLinRegressionFormularKga(ThicknessOfMaterial, ABScoefficient, DensityConcentrationCarrier, DensityConcentrationProduct);
                        break;
                    default: // any other selection
                        RegressionType = "exponentiell";
                        RegressionFormularObj = new ProTracLinRegressionFormularExponentiell(ThicknessOfMaterial, ABScoefficient);
                        break;
                }

                CalibrationPointX = arg.Variables.GetVariable("DensityCalibrationPointX") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                CalibrationPointY = arg.Variables.GetVariable("DensityCalibrationPointY") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                CalibrationPointActive = arg.Variables.GetVariable("DensityCalibrationPointActive") as ZALVAREN.EddDtmSuite.Runtime.Variables.InstanceVariableArray;
                NumberPoints = arg.Variables.GetVariable("DensityCalibrationPoints").ValueInt;
            }

            // get points of calibration curve
            if (CalibrationPointY.GetType().ToString().EndsWith("InstanceVariableArray") && CalibrationPointX.GetType().ToString().EndsWith("InstanceVariableArray"))
            {
                bool isActivePresent = false;

                // take care of "active" elements
                if (CalibrationPointActive != null && CalibrationPointActive.GetType().ToString().EndsWith("InstanceVariableArray"))
                {
                    // there are arrays out of legacy axel database structure
                    isActivePresent = true;
                }
                // NumberPoints must not exceed the length of the X, Y and active arrays, or
                // indexing throws.
                for (int LinElementInx = 0; LinElementInx < NumberPoints; LinElementInx++)
                {
                    bool isActive = true;

                    // Only an active flag of exactly 0 deactivates a point; any other value keeps
                    // it active.
                    if (isActivePresent && CalibrationPointActive.Variables[LinElementInx].ValueInt == 0)
                    {
                        isActive = false;
                    }
                    if (isActive)
                    {
                        // Only active points feed the regression; deactivated ones are kept apart
                        // for display.
                        LinearizationPointsList.Add(new LinearizationPoint(CalibrationPointX.Variables[LinElementInx].ValueDbl, CalibrationPointY.Variables[LinElementInx].ValueDbl, true));
                    }
                    else
                    {
                        DeactivatedLinearizationPointsList.Add(new LinearizationPoint(CalibrationPointX.Variables[LinElementInx].ValueDbl, CalibrationPointY.Variables[LinElementInx].ValueDbl, false));
                    }
                }
                // regression line for the visualization, simple version, see ProTracLinRegressionFormularBase
                RegressionCurveValues.AddRange(RegressionFormularObj.GetRegressionCurve(LinearizationPoints));
                // extract type of correlation (good, improvable, bad)
                CorrelationStatusValue = RegressionFormularObj.CorrelationStatus;
            }
            // A range is taken only when min is below max; otherwise the previous range, by
            // default 0..1000, is kept. A NaN limit fails this test as well.
            if (RegressionFormularObj.MinXGraphic < RegressionFormularObj.MaxXGraphic)
            {
                MinXValue = RegressionFormularObj.MinXGraphic;
                MaxXValue = RegressionFormularObj.MaxXGraphic;
            }
            if (RegressionFormularObj.MinYGraphic < RegressionFormularObj.MaxYGraphic)
            {
                MinYValue = RegressionFormularObj.MinYGraphic;
                MaxYValue = RegressionFormularObj.MaxYGraphic;
            }
            // PointsCount is the configured count, including deactivated points, not the number of
            // active ones.
            this.PointsCount = NumberPoints;
        }
    }
}
