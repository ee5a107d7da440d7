/*
 * Holds the next-page entries of a wizard page and finds one by its Page value. The string indexer
 * reads case-insensitively but writes on an exact Page match, replacing it in place or appending.
 */
using System;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime.DeviceDescription
    {
    public class NextWizardPagesCollection : List<NextWizardPage>
        {
        public new NextWizardPage this[string name]
            {
            get { return GetItemByName(name); }
            set
                {
                for (int i = 0; i < this.Count; i++)
                    {
                    if (this[i].Page == name)
                        {
                        this[i] = value;
                        return;
                        }
                    }
                this.Add(value);
                }
            }

        public NextWizardPage GetItemByName(string name)
            {
            for (int i = 0; i < this.Count; i++)
                {
                // Both sides are upper-cased, so a null name throws here.
                if (this[i].Page.ToUpper() == name.ToUpper())
                    return this[i];
                }
            return null;
            }
        }
    }
