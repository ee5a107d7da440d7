/*
 * Holds global units as a list and finds one by id, label, HART unit code or PA/FF unit code,
 * returning the first match by linear scan or null. The string indexer reads by case-insensitive
 * id but writes by exact id, replacing the first match in place or appending when none exists.
 */
using System;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    /// <summary>
    /// GlobalUnitCollections
    /// </summary>
    public class GlobalUnitCollection : List<GlobalUnit>
        {
        public new GlobalUnit this[string id]
            {
            get { return GetItemById(id); }
            set
                {
                // This match is case-sensitive, unlike the getter, so setting "abc" when "ABC" is
                // stored appends a second unit.
                for (int i = 0; i < this.Count; i++)
                    {
                    if (this[i].Id == id)
                        {
                        this[i] = value;
                        return;
                        }
                    }
                Add(value);
                }
            }

        public GlobalUnit GetItemById(string id)
            {
            for (int i = 0; i < this.Count; i++)
                {
                // Both ids are upper-cased, so "kg" finds "KG"; a unit whose Id is null would
                // throw here.
                if (this[i].Id.ToUpper() == id.ToUpper())
                    return this[i];
                }
            return null;
            }

        public GlobalUnit GetItemByLabel(string label)
            {
            for (int i = 0; i < this.Count; i++)
                {
                if (this[i].Label.ToUpper() == label.ToUpper())
                    return this[i];
                }
            return null;
            }

        public GlobalUnit GetItemByHartUnitCode(int unitCode)
            {
            for (int i = 0; i < this.Count; i++)
                {
                // The two codes are compared through their decimal text, which matches exactly
                // when the numbers are equal, for example 32 against 32.
                if (this[i].UnitCodeHart.ToString().ToUpper() == unitCode.ToString().ToUpper())
                    return this[i];
                }
            return null;
            }

        public GlobalUnit GetItemByPAFFUnitCode(int unitCode)
            {
            for (int i = 0; i < this.Count; i++)
                {
                if (this[i].UnitCodePAFF.ToString().ToUpper() == unitCode.ToString().ToUpper())
                    return this[i];
                }
            return null;
            }
        }
    }
