/*
 * Classifies devices by their sub-device type ID string and supplies default feature and
 * visibility flags for the device library. Each static Is... check compares the ID against a fixed
 * set of string literals by exact, case-sensitive equality and returns true only on a match, so a
 * null, empty or padded ID yields false. The checks share no state and need no call order.
 * IsProfinetDevice is an instance wrapper that forwards to IsProfinet. The virtual flags return
 * constants that derived classes can override, while IsGenericView and the two bar-graph overrides
 * answer from the method argument.
 */
using System;
using System.Runtime.CompilerServices;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace ZALVAREN.EddDtmSuite.Runtime.DtmLibrary
{
    public partial class P3Functions : DtmMethodsBase
    {
        [DtmFunction("PULS P3 unabhängig vom Bustyp angeschlossen?")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsPulsP3(string subDevTypeId)
        {
            // A switch on a string matches the case labels exactly, and a null value goes to
            // default, so no null check is needed before it.
            switch (subDevTypeId)
            {
                // This ID has no label but sits in the same true group as the commented IDs; every
                // stacked label shares the single return true block, so listing another ID takes
                // only one more case line.
                case "10171":
                case "11161":   // HART P3
                case "11162":   // HART-CC P3
                case "11163":   // HART-Ex I P3
                case "11165":   // Fieldbus P3
                case "11166":   // PROFIBUS P3
                case "11167":   // PROFIBUS-Ex I P3
                case "11168":   // Foundation Fieldbus P3
                case "11171":   // Foundation Fieldbus-Ex I P3
                case "11172":   // PROFIBUS-Ex I P3 aktuelle Version
                case "12161":   // 2-Draht 4...20 mA/HART P3
                case "12162":   // 2-Draht 4...20 mA/HART-CC P3
                case "12163":   // 2-Draht 4...20 mA/HART-Ex I P3
                case "12165":   // 2-Draht Fieldbus P3
                case "12166":   // 2-Draht PROFIBUS P3
                case "12167":   // 2-Draht PROFIBUS-Ex I P3
                case "12168":   // 2-Draht Foundation Fieldbus P3
                case "12171":   // 2-Draht Foundation Fieldbus-Ex I P3
                case "12172":   // 2-Draht PROFIBUS-Ex I P3 aktuelle Version
                case "14161":   // 4-Draht 110...230 V AC / HART P3
                case "14162":   // 4-Draht 110...230 V AC / HART-CC P3
                case "14163":   // 4-Draht 110...230 V AC / HART-Ex I P3
                case "14165":   // 4-Draht 110...230 V AC / Fieldbus P3
                case "14166":   // 4-Draht 110...230 V AC / PROFIBUS P3
                case "14167":   // 4-Draht 110...230 V AC / PROFIBUS-Ex I P3
                case "14168":   // 4-Draht 110...230 V AC / Foundation Fieldbus P3
                case "14171":   // 4-Draht 110...230 V AC / Foundation Fieldbus-Ex I P3
                case "14172":   // 4-Draht 110...230 V AC / PROFIBUS-Ex I P3 aktuelle Version
                    {
                        return true;
                    }
                // Any unlisted ID reports false, for example "11164" or "11161 " with a trailing
                // space.
                default:
                    {
                        return false;
                    }
            }
        }

        [DtmFunction("PULS 69 unabhängig vom Bustyp angeschlossen?")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsPuls69(string subDevTypeId)
        {
            // Puls 69
            if ((subDevTypeId == "11169") || (subDevTypeId == "12169") || (subDevTypeId == "14169"))
            {
                // Only the three exact strings reach here: "12169" gives true, while "12169 " or
                // null gives false.
                return true;
            }

            return false;
        }

        [DtmFunction("PULS 64 unabhängig vom Bustyp angeschlossen?")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsPuls64(string subDevTypeId)
        {
            // Puls 64
            if (subDevTypeId == "11164")
            {
                // A single ID counts here, and it is not one of the IDs accepted by IsPulsP3 or
                // IsPuls69.
                return true;
            }

            return false;
        }

        [DtmFunction("VEGAPULS 20/30 series")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsPuls2x(string subDevTypeId)
        {
            // Puls 20/30
            if (subDevTypeId == "10110" || subDevTypeId == "11120" ||
                subDevTypeId == "10111" || subDevTypeId == "11121" || subDevTypeId == "15121" || subDevTypeId == "17121")
            {
                // The || chain stops at the first equal string, so the order of the six IDs
                // changes only how many comparisons run, not the result.
                return true;
            }

            return false;
        }

        [DtmFunction("VEGAPULS Air 40 series")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsAura(string subDevTypeId)
        {
            // Puls Air 40
            if (subDevTypeId == "10112")
            {
                // Only "10112" matches; the neighbouring "10212" belongs to IsAirG2 and returns
                // false here.
                return true;
            }

            return false;
        }

        [DtmFunction("VEGAPULS Air G2")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsAirG2(string subDevTypeId)
        {
            // Puls Air Gen2
            if (subDevTypeId == "10212")
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Puls 6X series (Generation 4)")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsPuls4x(string subDevTypeId)
        {
            // Puls 6X series (Generation 4)
            if (subDevTypeId == "11260" || subDevTypeId == "12260" || subDevTypeId == "14260" || subDevTypeId == "18260")
            {
                // "18260" is also the one ID that IsProfinet accepts, so both checks return true
                // for it; telling that device apart needs a separate IsProfinet call.
                return true;
            }

            return false;
        }

        [DtmFunction("Puls 6X series (Generation 4) Profinet (nicht in der Suite verwenden)")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsProfinet(string subDevTypeId)
        {
            // Puls 6X series (Generation 4) Profinet
            if (subDevTypeId == "18260")
            {
                return true;
            }

            return false;
        }

        [DtmFunction("Puls 6X series (Generation 4) Profinet")]
        [UsedVariables()]
        [UsedFunctions("IsProfinet")]
        public bool IsProfinetDevice(string subDevTypeId)
        {
            // Its UsedFunctions attribute names IsProfinet, the method called here, so the
            // attribute argument has to follow any rename of that method.
            return IsProfinet(subDevTypeId);
        }

        [DtmFunction("Puls 42  (FA Radar)")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsPuls42(string subDevTypeId)
        {
            // Puls 42
            if (subDevTypeId == "10142")
            {
                // Only the exact string "10142" matches.
                return true;
            }

            return false;
        }

        [DtmFunction("VEGATRAC X")]
        [UsedVariables()]
        [UsedFunctions()]
        public static bool IsTrac(string subDevTypeId)
        {
            // These IDs are seven characters long, unlike the five-character IDs in the other
            // checks; because matching is exact, no five-character ID can return true here.
            if (subDevTypeId == "1021180" || subDevTypeId == "1022180" || subDevTypeId == "1024180" || subDevTypeId == "1025180")
            {
                return true;
            }
            return false;
        }

        [DtmFunction("Neuer Zugriffschutz ohne Übertragen des Geräteentsperrcodes")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual bool IsAccesProtectionV2()
        {
            // [AR03899162]
            return false;
        }

        [DtmFunction("Gerät mit Echtzeituhr")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual bool IsTimeUploadSupported()
        {
            // Defaults to true; a derived class overrides it to report a device without the
            // capability.
            return true;
        }

        [DtmFunction("Gerät mit spezieller Optimierung für Diagnosewerte")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual bool IsDynamicDiagnosesSupported()
        {
            // Also defaults to true, so a derived class has to override it to turn the capability
            // off.
            return true;
        }

        [DtmFunction("Werte, die einen Wert aus der zugeordneten Liste erhalten sollen")]
        [UsedVariables()]
        [UsedFunctions()]
        public virtual bool IsMeasuredValueListFunction(string parName)
        {
            // Returns false for every parameter name, and parName is never read, so no value is
            // treated as taking an entry from a list unless a derived class overrides this.
            return false;
        }

        [DtmFunction("Nur anzeigen bei generischer Darstellung (z.B. App oder EDD)")]
        [UsedVariables()]
        [UsedFunctions()]
        public bool IsGenericView(DtmMethodArgument arg)
        {
            // The result comes straight from the argument's context; a null arg or null Context
            // throws NullReferenceException instead of returning false.
            return arg.Context.IsApp;
        }
        [DtmFunction("Nur anzeigen bei Geräten mit Lin.-Prozent Wert")]
        [UsedVariables()]
        [UsedFunctions()]
        public override bool IsMeasuredValueBarGraphVisible(DtmMethodArgument arg)
        {
            // The bar graph is shown unconditionally, and arg is not used.
            return true;
        }
        [DtmFunction("Nur anzeigen bei Flex 80 Trennschicht")]
        [UsedVariables()]
        [UsedFunctions()]
        public override bool IsMeasuredValueInterfaceBarGraphVisible(DtmMethodArgument arg)
        {
            // The result always equals IsInterfaceApp(arg); the if/else only returns the matching
            // true or false literal.
            if(IsInterfaceApp(arg))
            {
                return true ; 
            }
            else
            {
                return false; 
            }
        }

    }     
    
}
