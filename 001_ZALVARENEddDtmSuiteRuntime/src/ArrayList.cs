/*
 * Extends a list of objects with conversions into typed arrays and with a shallow Clone. Each
 * CopyTo unboxes elements with a direct cast, so every element must be boxed as exactly the target
 * type, and the destination must be long enough or indexing throws.
 */
using System;
using System.Collections.Generic;

namespace ZALVAREN.EddDtmSuite.Runtime {
    public class ArrayList:List<Object>{
        public ArrayList() {

        }

        public ArrayList(int capacity):base(capacity) {

        }

        /// <summary>
        /// Array.CreateInstance builds an array of the requested element type, and SetValue throws
        /// if an element cannot be stored in it.
        /// </summary>
        public Object ToArray(Type type) {
            var ret = System.Array.CreateInstance(type, this.Count);
            for (var i = 0; i < this.Count; i++) {
                ret.SetValue(this[i], i);
            }

            return ret;
        }

        public void CopyTo(int[] ret) {
            var count = Count;
            for (var i = 0; i < count; i++) {
                ret[i] = (int)this[i];
            }
        }

        public void CopyTo(char[] ch) {
            var count = Count;
            for (var i = 0; i < count; i++) {
                ch[i] = (char)this[i];
            }
        }

        public void CopyTo(byte[] b) {
            var count = Count;
            for (var i = 0; i < count; i++) {
                b[i] = (byte)this[i];
            }
        }

        public void CopyTo(short[] b) {
            var count = Count;
            for (var i = 0; i < count; i++) {
                b[i] = (short)this[i];
            }
        }

        /// <summary>
        /// Copies count elements starting at index into b starting at arrayIndex; with index 2,
        /// arrayIndex 0 and count 3, b[0..2] receive this[2..4].
        /// </summary>
        public void CopyTo(int index, short[] b, int arrayIndex, int count) {
            for (var i = 0; i < count; i++) {
                b[i + arrayIndex] = (short)this[i + index];
            }
        }

        /// <summary>
        /// The new list holds the same element objects as this one.
        /// </summary>
        public ArrayList Clone() {
            var clone = new ArrayList();

            foreach (var item in this)
            {
                clone.Add(item);
            }

            return clone;
        }

    }
}
