/*
 * Builds one fixed array of documentation topics. Each topic binds setup-assistant parameter IDs,
 * page IDs and label IDs to a report section. Each topic's Part value splits the array in two.
 * Preconditions topics come first and cover the settings that were entered. MeasuringResults
 * topics follow and hold test checks, measured numbers and echo-curve images. Most results topics
 * carry a Path string, and several share one Path, so a test topic and its echo-curve topic carry
 * the same Path. The method reads and stores no state; it only assembles constant data and returns
 * it.
 */
namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
    using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription.DeviceTestAssistantDocumentation;

    /// <summary>
    /// Device specific FDT functions <see cref="IDeviceFunctions"/> for the Silometer PULS P4
    /// </summary>
    public partial class PulsP4Functions : P3FmcwFunctions
    {
        /// <summary>
        /// Get the settings which are necessary for the setup assistant test report documentation
        /// </summary>
        /// <returns>The settings which are necessary for the SetupAssistant which contains preconditions, measure results</returns>
        public static DocumentationTopic[] GetSilSetupAssistantDocumentationTopics()
        {
            // The order of topics in this initializer is the order of the returned array: two
            // Preconditions topics, then eleven MeasuringResults topics, thirteen in all, so the
            // array is never empty.
            var documentationTopics = new DocumentationTopic[]
            {
            // Preconditions

            // Display values
            new DocumentationTopic
            {
                // This topic sets neither a topic-level PageId nor a Path. Each item names its own
                // page instead: the first five use SetupAssist_Settings01 and the last three use
                // SetupAssist_Settings02, so one report section collects values from two assistant
                // pages.
                Part = DocumentationTopic.DocuPart.Preconditions,
                HeaderId = "UserA_sId_210826_102052", // Header:
                Items = new DocumentationItem[]
                {
                    // Measurement Settings
                    new DocumentationItem
                    {
                        // Every item in the two Preconditions topics sets EnumListFunction to
                        // "@parameter", and no MeasuringResults item sets it. Within this topic
                        // the items differ only in ParameterId, PageId and LabelId, so a new
                        // setting follows the same four-field shape.
                        ParameterId = "SetupAssist_BlockDistance",
                        PageId = "SetupAssist_Settings01",
                        LabelId = "UserA_sId_210825_145035",
                        EnumListFunction = "@parameter"
                    },

                    // Measurement Settings
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_EpsilonR",
                        PageId = "SetupAssist_Settings01",
                        LabelId = "UserA_sId_210825_145443",
                        EnumListFunction = "@parameter"
                    },

                    // Measurement Settings
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_VesselTop",
                        PageId = "SetupAssist_Settings01",
                        LabelId = "UserA_sId_210825_145626",
                        EnumListFunction = "@parameter"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_SpecialParamsChanged",
                        PageId = "SetupAssist_Settings01",
                        LabelId = "UserA_sId_210825_145759",
                        EnumListFunction = "@parameter"
                    },
                    // Installation conditions
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_SensorPosition",
                        PageId = "SetupAssist_Settings01",
                        LabelId = "UserA_sId_210826_101249",
                        EnumListFunction = "@parameter"
                    },

                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_AgitatorBlades",
                        PageId = "SetupAssist_Settings02",
                        LabelId = "UserA_sId_210826_112233",
                        EnumListFunction = "@parameter"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_Surface",
                        PageId = "SetupAssist_Settings02",
                        LabelId = "UserA_sId_210826_113107",
                        EnumListFunction = "@parameter"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_FoamDetection",
                        PageId = "SetupAssist_Settings02",
                        LabelId = "UserA_sId_210826_113242",
                        EnumListFunction = "@parameter"
                    }
                }
            },

                            // Safety mode
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.Preconditions,
                HeaderId = "userb_sId_211118_104339", // Safety mode:
                PageId = "SetupAssist_Settings03",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // The safety mode topic sets PageId SetupAssist_Settings03 both on the
                        // topic and on its only item. The two values match, so renaming the page
                        // means changing both.
                        ParameterId = "SetupAssist_FunctionTestMode",
                        PageId = "SetupAssist_Settings03",
                        LabelId = "UserA_sId_210826_101846",
                        EnumListFunction = "@parameter"
                    }
                }
            },

            // Measure Results

            // Safety Parameters
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                HeaderId = "userc_sId_266", // Safety Parameters:
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // The first two items name the same ParameterId, SetupAssist_CsrLocking.
                        // They differ in PageId and in ParameterList (VerifySafetyParams versus
                        // VerifyNonSafetyParams), so each must keep its own ParameterList value to
                        // stay distinct. The third item has no PageId and sets IsEchoGraphic. It
                        // uses the bare label "178" rather than a string ID like its neighbours.
                        ParameterId = "SetupAssist_CsrLocking",
                        PageId = "SetupAssist_VerifySafetyParams",
                        LabelId = "userc_sId_518", // Safety parameters:
                        ParameterList = DocumentationItem.ParameterListPart.VerifySafetyParams
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_CsrLocking",
                        PageId = "SetupAssist_VerifyNotSafetyParams",
                        LabelId = "usere_sId_120319_105403", // Other parameters and values:
                        ParameterList = DocumentationItem.ParameterListPart.VerifyNonSafetyParams
                    },
                    new DocumentationItem
                    {
                        ParameterId = "FalseSignalSuppression", // dummy
                        LabelId = "178",
                        IsEchoGraphic = true
                    }
                }
            },

            // Measured Values
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "NoFillingChange",
                HeaderId = "UserA_sId_210827_081602", // "Nominal empty distance:"
                PageId = "SetupAssist_MeasuredValuesCheck",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // Results items follow a check-then-value pattern. The check item sets
                        // only ParameterId and LabelId. The value item adds IsNumericValue = true
                        // and uses LabelId "38", as every numeric item in this method does. From
                        // this topic on, items carry no PageId of their own; only the topic sets
                        // one.
                        ParameterId = "SetupAssist_MeasuredValuesCheck",
                        LabelId = "UserA_sId_210827_082337", // Measured value check
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_MeasuredValuesValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    }
                }
            },

            // Function test
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "NoFillingChange",
                HeaderId = "UserD_sId_211210_144904", // "Function test"
                PageId = "SetupAssist_FunctionTestCheck",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // This topic shares the Path "NoFillingChange" with the measured-values
                        // topic above and with the first echo-curve topic below. It holds a single
                        // check item and no numeric value, with its own page,
                        // SetupAssist_FunctionTestCheck.
                        ParameterId = "SetupAssist_FunctionTestResult",
                        LabelId = "UserD_sId_211210_145051", // "Check"
                    }
                }
            },
                        // Measuring chain check
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "*.MeasuringChainCheck",
                HeaderId = "UserA_sId_210830_084034", // "Measuring chain check"
                PageId = "SetupAssist_MeasuringChain",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // This is the only Path that begins with "*."; every other Path is a
                        // literal name of one or two dot-joined segments. The page
                        // SetupAssist_MeasuringChain is used by no other topic.
                        ParameterId = "SetupAssist_MeasuringChainCheck",
                        LabelId = "UserD_sId_211210_145133", // "Check"
                    }
                }
            },

            // Switching point test
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "WithFillingChange.UpperBorder",
                HeaderId = "UserD_sId_211210_145304", // "Switching point test at the upper switching point:"
                PageId = "SetupAssist_SwitchPointValue",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // Four items form two check/value pairs: below the switching point first,
                        // then above. The lower-border topic that follows repeats these four
                        // ParameterIds and LabelIds under the same PageId. The two topics differ
                        // only in Path and HeaderId.
                        ParameterId = "SetupAssist_SwitchPointBelowCheck",
                        LabelId = "UserD_sId_211210_150637", // "Check below the switching point:"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_SwitchPointBelowValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_SwitchPointAboveCheck",
                        LabelId = "UserD_sId_211210_150716", // "Check above the switching point:"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_SwitchPointAboveValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    }
                }
            },
            // Switching point test
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "WithFillingChange.LowerBorder",
                HeaderId = "UserD_sId_211210_151351", // "Switching point test at the lower switching point:"
                PageId = "SetupAssist_SwitchPointValue",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // The same four parameters as in the upper-border topic appear here. Only
                        // Path "WithFillingChange.LowerBorder" and the HeaderId tell this topic
                        // apart, so an edit to one item list needs the matching edit in the other
                        // to keep both border reports alike.
                        ParameterId = "SetupAssist_SwitchPointBelowCheck",
                        LabelId = "UserD_sId_211210_150637", // "Check below the switching point:"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_SwitchPointBelowValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_SwitchPointAboveCheck",
                        LabelId = "UserD_sId_211210_150716", // "Check above the switching point:"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_SwitchPointAboveValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    }
                }
            },
            // Distance measurement at filling state changeover
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "WithFillingChange.Range",
                HeaderId = "UserD_sId_211210_151606", // "Distance measurement at filling state changeover:"
                PageId = "SetupAssist_SwitchPointValue",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // Five check/value pairs run from above the measuring range through the
                        // upper half, middle and lower half to below it. That makes ten items,
                        // with checks at positions 0, 2, 4, 6 and 8 and their numeric values at 1,
                        // 3, 5, 7 and 9. The five check LabelIds appear again, in the same order,
                        // as the labels of SetupAssist_EchoCurve_1 to SetupAssist_EchoCurve_5 in
                        // the last topic.
                        ParameterId = "SetupAssist_AboveRangeCheck",
                        LabelId = "UserA_sId_210914_132854", // "Above the measuring range:"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_AboveRangeValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_InRangeUpperCheck",
                        LabelId = "UserA_sId_210914_133040", // "In the measuring range (upper half):"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_InRangeUpperValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_InRangeMiddleCheck",
                        LabelId = "UserA_sId_210914_133255", // "In the measuring range (middle):"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_InRangeMiddleValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_InRangeLowerCheck",
                        LabelId = "UserA_sId_210914_155600", // "In the measuring range (lower half):"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_InRangeLowerValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_BelowRangeCheck",
                        LabelId = "UserA_sId_210914_160517", // "Below the measuring range:"
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_BelowRangeValue",
                        LabelId = "38", // *.**    [Unit]
                        IsNumericValue = true
                    }
                }
            },
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "NoFillingChange",
                HeaderId = "userb_sId_131217_171149", // "Switch point test in the function test"
                PageId = "SetupAssist_SwitchPointValue",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // All four echo-curve topics share the HeaderId userb_sId_131217_171149
                        // and the PageId SetupAssist_SwitchPointValue. Each takes the Path of one
                        // test group above. This one pairs with "NoFillingChange" and holds a
                        // single image, SetupAssist_EchoCurve_1. The measured-values topic under
                        // that same Path names the page SetupAssist_MeasuredValuesCheck instead.
                        ParameterId = "SetupAssist_EchoCurve_1",
                        LabelId = "UserA_sId_220323_113216", // Echo Curve image
                        IsEchoGraphic = true
                    }
                }
            },
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "WithFillingChange.UpperBorder",
                HeaderId = "userb_sId_131217_171149", // "Switch point test in the function test"
                PageId = "SetupAssist_SwitchPointValue",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // The EchoCurve numbering starts again at 1 in every echo-curve topic, so
                        // SetupAssist_EchoCurve_1 appears under four different Paths. The labels
                        // reuse the check labels of the upper-border test: EchoCurve_1 takes the
                        // below-check label UserD_sId_211210_150637 and EchoCurve_2 the
                        // above-check label UserD_sId_211210_150716, in the same order as those
                        // checks.
                        ParameterId = "SetupAssist_EchoCurve_1",
                        LabelId = "UserD_sId_211210_150637", // Below
                        IsEchoGraphic = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_EchoCurve_2",
                        LabelId = "UserD_sId_211210_150716", // Above
                        IsEchoGraphic = true
                    }
                }
            },
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "WithFillingChange.LowerBorder",
                HeaderId = "userb_sId_131217_171149", // "Switch point test in the function test"
                PageId = "SetupAssist_SwitchPointValue",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // The item list matches the upper-border echo-curve topic exactly: same
                        // two ParameterIds, same two labels. Only the Path
                        // "WithFillingChange.LowerBorder" differs, in line with the two border
                        // test topics.
                        ParameterId = "SetupAssist_EchoCurve_1",
                        LabelId = "UserD_sId_211210_150637", // Below
                        IsEchoGraphic = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_EchoCurve_2",
                        LabelId = "UserD_sId_211210_150716", // Above
                        IsEchoGraphic = true
                    }
                }
            },
            new DocumentationTopic
            {
                Part = DocumentationTopic.DocuPart.MeasuringResults,
                Path = "WithFillingChange.Range",
                HeaderId = "userb_sId_131217_171149", // "Switch point test in the function test"
                PageId = "SetupAssist_SwitchPointValue",
                Items = new DocumentationItem[]
                {
                    new DocumentationItem
                    {
                        // Five images, EchoCurve_1 through EchoCurve_5, each labelled with the
                        // LabelId of the range check at the same position. For example,
                        // EchoCurve_3 uses UserA_sId_210914_133255, which is also the label of
                        // SetupAssist_InRangeMiddleCheck, the third check of the range topic. So
                        // adding or reordering a range check means matching the image list here.
                        ParameterId = "SetupAssist_EchoCurve_1",
                        LabelId = "UserA_sId_210914_132854", // Above
                        IsEchoGraphic = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_EchoCurve_2",
                        LabelId = "UserA_sId_210914_133040", // Upper half
                        IsEchoGraphic = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_EchoCurve_3",
                        LabelId = "UserA_sId_210914_133255", // Middle
                        IsEchoGraphic = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_EchoCurve_4",
                        LabelId = "UserA_sId_210914_155600", // Lower half
                        IsEchoGraphic = true
                    },
                    new DocumentationItem
                    {
                        ParameterId = "SetupAssist_EchoCurve_5",
                        LabelId = "UserA_sId_210914_160517", // Below
                        IsEchoGraphic = true
                    }
                }
            }
            };

            // The initializer runs inside the method body, so each call builds a new array with
            // new topic and item objects. A caller that changes the returned topics does not
            // affect what later calls return.
            return documentationTopics;
        }
    }
}
