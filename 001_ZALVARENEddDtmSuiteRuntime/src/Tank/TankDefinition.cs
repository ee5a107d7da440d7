/*
 * Models a tank built from a stack of box, pyramid, cylinder and cone segments, and turns it into
 * a linearization table that maps filling height to filled volume, both in percent. Items runs
 * from the top of the tank (index 0) to the bottom. Initialize walks Items bottom-up to give each
 * segment its absolute base height Habs, and it must run before Calculate. Calculate reads Habs
 * and the inherited fading limits abglHe_0 and abglHe_100, and writes the inherited xp, yp, np,
 * vol_0 and vol_100. The same segment list is copied to and from a DTO, written as a byte record
 * by GetBytesForLinearizationDocu and Store, and read back from such a record into method
 * variables by ReadFromLinearizationDocu. InsertSegment and the collection's MoveUp and MoveDown
 * edit the stack, while each segment kind validates, scales and reports its own widths.
 */
using System.Collections.Generic;
using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;
using ZALVAREN.EddDtmSuite.Runtime.DeviceDescription;
using System.Xml.Serialization;
using System;


namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{

    // Segmental tank: consists of a list of segments
    public class TankDefinitionSegment : TankDefinitionBase
    {
        /// <summary>
        /// The XmlArrayItem attributes let XML serialization write and read each element as its
        /// concrete segment type, so a segment kind without an entry here could not be serialized
        /// in this list. Index 0 is the top segment and the last index is the bottom one, as
        /// Initialize and Calculate assume.
        /// </summary>
        [XmlArrayItem(typeof(TankSegmentBox))]
        [XmlArrayItem(typeof(TankSegmentPyramid))]
        [XmlArrayItem(typeof(TankSegmentCylinder))]
        [XmlArrayItem(typeof(TankSegmentCone))]
        public TankSegmentCollection Items;

        public TankDefinitionSegment()
        {
            Items = new TankSegmentCollection();
            // Sets the inherited tankType; the geometry itself comes only from the segments in
            // Items.
            tankType = TankTypes.TankUserDef;
        }

        public override void Initialize()
        {
            // determine the absolute heights of the segments
            Validate();
            if (valid == true)
            {
                double height = 0.0;
                double maxWidth = 0.0;
                // Walks from the last (bottom) segment upward, so each segment's Habs is the
                // summed height of all segments below it. For example, heights [2, 3, 1] from top
                // to bottom give Habs 4, 1 and 0, and hTotal 6.
                for (int i = Items.Count - 1; i >= 0; i--)
                {
                    Items[i].Habs = height;
                    height += Items[i].Height;
                    if (Items[i].MaxWidth() > maxWidth)
                        maxWidth = Items[i].MaxWidth();
                }
                // hTotal is the full stacked height and wTotal is the largest width any segment
                // reports through MaxWidth.
                hTotal = height;
                wTotal = maxWidth;
            }
        }

        /// <summary>
        /// Copies each segment into a DTO entry tagged with its shape, filling only the fields that
        /// shape uses; the entries keep the top-to-bottom order of Items.
        /// </summary>
        internal override void GetSpecificDtoValues(TankDefinitionDto dto)
        {
            List<TankDefinitionSegmentDto> segments = new List<TankDefinitionSegmentDto>();
            foreach (TankSegment seg in Items)
            {
                if (seg is TankSegmentBox)
                {
                    segments.Add(new TankDefinitionSegmentDto()
                    {
                        shape = TankDefinitionSegmentDto.TankSegmentType.box,
                        name = seg.Name,
                        height = seg.Height,
                        xWidth = (seg as TankSegmentBox).XWidth,
                        yWidth = (seg as TankSegmentBox).YWidth
                    });
                }
                if (seg is TankSegmentCone)
                {
                    segments.Add(new TankDefinitionSegmentDto()
                    {
                        shape = TankDefinitionSegmentDto.TankSegmentType.cone,
                        name = seg.Name,
                        height = seg.Height,
                        diameterTop = (seg as TankSegmentCone).DiameterTop,
                        diameterBottom = (seg as TankSegmentCone).DiameterBottom
                    });
                }
                if (seg is TankSegmentCylinder)
                {
                    segments.Add(new TankDefinitionSegmentDto()
                    {
                        shape = TankDefinitionSegmentDto.TankSegmentType.cylinder,
                        name = seg.Name,
                        height = seg.Height,
                        diameter = (seg as TankSegmentCylinder).Diameter
                    });
                }
                if (seg is TankSegmentPyramid)
                {
                    segments.Add(new TankDefinitionSegmentDto()
                    {
                        shape = TankDefinitionSegmentDto.TankSegmentType.pyramid,
                        name = seg.Name,
                        height = seg.Height,
                        xWidthTop = (seg as TankSegmentPyramid).XWidthTop,
                        yWidthTop = (seg as TankSegmentPyramid).YWidthTop,
                        xWidthBottom = (seg as TankSegmentPyramid).XWidthBottom,
                        yWidthBottom = (seg as TankSegmentPyramid).YWidthBottom
                    });
                }
            }
            // dto.segments is replaced by a new array on every call.
            dto.segments = segments.ToArray();
        }

        /// <summary>
        /// Rebuilds Items from the DTO, replacing any existing segments; an entry whose shape
        /// matches no case is dropped. Habs, H0, H100 and Npts are not carried over, so Initialize
        /// has to run again before Calculate.
        /// </summary>
        internal override void SetSpecificDtoValues(TankDefinitionDto dto)
        {
            Items.Clear();
            foreach (TankDefinitionSegmentDto seg in dto.segments)
            {
                switch (seg.shape)
                {
                    case TankDefinitionSegmentDto.TankSegmentType.box:
                        Items.Add(new TankSegmentBox()
                        {
                            Name = seg.name,
                            Height = seg.height, 
                            XWidth = seg.xWidth,
                            YWidth = seg.yWidth
                        });
                        break;
                    case TankDefinitionSegmentDto.TankSegmentType.cone:
                        Items.Add(new TankSegmentCone()
                        {
                            Name = seg.name,
                            Height = seg.height,
                            DiameterTop = seg.diameterTop,
                            DiameterBottom = seg.diameterBottom
                        });
                        break;
                    case TankDefinitionSegmentDto.TankSegmentType.cylinder:
                        Items.Add(new TankSegmentCylinder()
                        {
                            Name = seg.name,
                            Height = seg.height,
                            Diameter = seg.diameter
                        });
                        break;
                    case TankDefinitionSegmentDto.TankSegmentType.pyramid:
                        Items.Add(new TankSegmentPyramid()
                        {
                            Name = seg.name,
                            Height = seg.height,
                            XWidthTop = seg.xWidthTop,
                            YWidthTop = seg.yWidthTop,
                            XWidthBottom = seg.xWidthBottom,
                            YWidthBottom = seg.yWidthBottom
                        });
                        break;
                }

            }
        }

        /// <summary>
        /// Calculates the table which gives the relation between the probe position and
        /// the volume in the tank. The table is stored in xp/yp.
        /// </summary>
        public override bool Calculate()
        {
            // The top of the tank in absolute height, taken from the first (top) segment. It
            // depends on Initialize having set Habs and needs at least one segment.
            double maxHeightAbs = Items[0].Habs + Items[0].Height;

            // available points
            int npts = 33;

            // calculate the total number of points for all curved segments
            int npts_total = 0;
            // First pass: for each segment, works out which part lies between the lower fading
            // limit abglHe_0 (measured up from the tank bottom) and the upper limit abglHe_100
            // (measured down from the top), stored as H0 and H100 relative to the segment's own
            // bottom. Each in-range segment takes one point from the budget of 33, and cones and
            // pyramids are counted because only they are sampled at several heights.
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].InRange = true;

                // find out which part of this segment is in the sensor's fading interval
                if (Items[i].Habs < abglHe_0)
                {
                    // The segment starts below the lower limit. If it also ends below it, it is
                    // out of range; otherwise H0 is where the limit falls inside it, e.g. Habs 1,
                    // height 3 and abglHe_0 2 give H0 = 1. A segment starting above the limit gets
                    // H0 = 0.
                    if (Items[i].Habs + Items[i].Height < abglHe_0)
                    {
                        Items[i].InRange = false;
                    }
                    else Items[i].H0 = abglHe_0 - Items[i].Habs;
                }
                else Items[i].H0 = 0;

                // Same test for the upper limit at maxHeightAbs - abglHe_100. A segment wholly
                // above it is out of range, one crossing it gets H100 below its top, and one
                // wholly below keeps its full height. For example, maxHeightAbs 6, abglHe_100 1,
                // Habs 4 and height 2 give H100 = 6 - 4 - 1 = 1.
                if (Items[i].Habs + Items[i].Height > maxHeightAbs - abglHe_100)
                {
                    if (Items[i].Habs > maxHeightAbs - abglHe_100)
                    {
                        Items[i].InRange = false;
                    }
                    else Items[i].H100 = maxHeightAbs - Items[i].Habs - abglHe_100;
                }
                else Items[i].H100 = Items[i].Height;

                // Both limits cut the same segment so that nothing of it is left between them.
                if (Items[i].H0 > Items[i].H100)
                {
                    Items[i].InRange = false;
                }

                if (Items[i].InRange == true)
                {
                    // Reserves one table point per in-range segment, whether it is a single-point
                    // box or cylinder or the start of a sampled cone or pyramid.
                    npts--; // for the first point
                    if ((Items[i] is TankSegmentCone) || (Items[i] is TankSegmentPyramid))
                    {
                        npts_total++;
                    }
                }
            }

            if (npts_total > 0)
            {
                // Integer division shares the remaining points equally among in-range cones and
                // pyramids and drops any remainder. For example, a cone below a cylinder, both in
                // range, leaves 33 - 2 = 31 points; the cone gets Npts 31 and the table ends at
                // point 1 + 31 + 1 = 33. With no cone or pyramid in range, Npts is left untouched.
                int npts_seg = npts / npts_total;

                // assign number of points to segments which need it
                for (int i = 0; i < Items.Count; i++)
                {
                    if ((Items[i] is TankSegmentCone) || (Items[i] is TankSegmentPyramid))
                    {
                        Items[i].Npts = npts_seg;
                    }
                }
            }

            double maxVol = 0.0;  // total volume
            double tmpLength = 0.0;  // total length
            double x = 0.0; // The absolute filling height at the observed position starting with the bottom of the tank
            // Writing starts at index 1, so entry 0 of xp and yp keeps whatever value it already
            // held.
            int point = 1;
            // Second pass runs bottom-up and appends cumulative (height, volume) pairs. maxVol and
            // tmpLength carry the totals of all in-range segments below, and only the part of each
            // segment between H0 and H100 counts.
            for (int i = Items.Count - 1; i >= 0; i--)
            {
                if (Items[i].InRange)
                {
                    double vol = 0.0, vol_0 = 0.0;

					// hh is the usable height of this segment inside the fading limits.
					double hh = Items[i].H100 - Items[i].H0;

                    // Boxes and cylinders have a constant cross-section, so volume grows linearly
                    // with height and one point at the segment's usable top is enough. For
                    // example, a cylinder of diameter 2 with hh 3 adds PI * 2 * 2 / 4 * 3 ≈ 9.42.
                    if ((Items[i] is TankSegmentBox) || (Items[i] is TankSegmentCylinder))
                    {
                        if (Items[i] is TankSegmentCylinder)
                        {
                            vol = Math.PI * (Items[i] as TankSegmentCylinder).Diameter * (Items[i] as TankSegmentCylinder).Diameter / 4 * hh;
                        }
                        else
                        {
                            vol = (Items[i] as TankSegmentBox).XWidth * (Items[i] as TankSegmentBox).YWidth * hh;
                        }

                        //Total volume
                        maxVol += vol;

                        //Total length (absolute filling height at 100%)
                        tmpLength += hh;

                        //Volume and table length in the point	
                        yp[point] = maxVol;
                        xp[point] = tmpLength;

                        //incrementation of point's number
                        point++;
                    }
                    else // cone or pyramid
                    {
                        //Table length of this portion
                        double dx = hh / Items[i].Npts;

                        // Cones and pyramids change cross-section with height, so the usable part
                        // is sampled at Npts + 1 evenly spaced heights starting at H0. Step k = 0
                        // only records the volume below H0 as vol_0, and steps 1 to Npts are
                        // written to the table.
                        for (int k = 0; k <= Items[i].Npts; k++)
                        {
                            //Volume depending of the type of tank portion
                            x = (k * dx) + Items[i].H0;

                            if (Items[i] is TankSegmentCone)
                            {
                                var cone = Items[i] as TankSegmentCone;
                                // radius is the cone's radius at height x above the segment
                                // bottom, interpolated linearly between the bottom and top
                                // diameters. vol is the frustum volume PI/3 * x * (R^2 + R*r +
                                // r^2) from the bottom up to x, with R the bottom radius. For
                                // example, DiameterBottom 2, DiameterTop 4, Height 2 and x 1 give
                                // r = 1.5 and vol = PI/3 * 4.75 ≈ 4.97.
                                double radius = (cone.DiameterBottom + (cone.DiameterTop - cone.DiameterBottom) * x / cone.Height) / 2;
                                vol = (Math.PI / 3) * x * ((cone.DiameterBottom * cone.DiameterBottom / 4) + radius * radius + (cone.DiameterBottom / 2) * radius);
                            }
                            else
                            {
                                var pyr = Items[i] as TankSegmentPyramid;
                                // radx and rady are half the pyramid's widths at height x. vol is
                                // the rectangular frustum volume x/6 * (2ab + 2cd + ad + bc) for
                                // bottom a by b and top c by d, written here with half-widths. For
                                // example, bottom 2 by 2, top 4 by 4, height 2 and x 2 give radx =
                                // rady = 2 and vol = 2/3 * (4 + 16 + 4 + 4) ≈ 18.67.
                                double radx = (pyr.XWidthBottom + (pyr.XWidthTop - pyr.XWidthBottom) * x / pyr.Height) / 2;
                                double rady = (pyr.YWidthBottom + (pyr.YWidthTop - pyr.YWidthBottom) * x / pyr.Height) / 2;
                                vol = ((1.0 / 3.0) * x * (pyr.XWidthBottom * pyr.YWidthBottom + 4 * radx * rady + pyr.XWidthBottom * rady + pyr.YWidthBottom * radx));
                            }

                            // Subtracting vol_0 makes each written value the volume filled above
                            // H0 only. For example, with vol_0 = 1.2 and vol = 3.0 the point is
                            // written as maxVol + 1.8.
                            if (k == 0.0)  // for the first point
                            {
                                vol_0 = vol;
                            }
                            else //else fill these values in the table
                            {
                                //Volume in this point
                                yp[point] = maxVol + (vol - vol_0);

                                //Table length in this point 
                                xp[point] = tmpLength + (k * dx);

                                //incrementation of point's number
                                point++;
                            }

                        }

                        //Total length (absolute filling height at 100%)
                        tmpLength += Items[i].H100 - Items[i].H0;

                        //Total volume
                        maxVol += vol - vol_0;

                    }
                }
            }
            // np is one past the last written index, so it counts entry 0 as well.
            np = point;

            // Normalize anyway
            if (maxVol > 0)
            {
                // Scales both columns to percent of the totals, running over the whole arrays
                // rather than only the first np entries. For example, a point at height 1.5 of 6
                // and volume 4 of 16 becomes (25, 25). When maxVol is 0, nothing is scaled.
                for (int i = 0; i < xp.Length; i++)
                {
                    yp[i] = yp[i] / (maxVol / 100.0);
                    xp[i] = xp[i] / (tmpLength / 100.0);
                }

                // Set last point for volume and length
                xp[xp.Length - 1] = 100; // last point xp
                yp[xp.Length - 1] = 100; // last point yp

            }


            // These are the inherited vol_0 and vol_100, not the loop's local vol_0: the empty end
            // is set to 0 and the full end to the unscaled total volume.
            vol_0 = 0; // Some applications or emulations don't set the first value exactly to 0
            vol_100 = maxVol;

            // Returns true on every path.
            return true;
        }

        public override bool Validate()
        {
            bool res = true;
            // validationResult is cleared so messages from an earlier run do not remain. Every
            // segment is checked even after a failure, and each invalid one adds a message naming
            // its index.
            validationResult.Clear();
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Validate() == false)
                {
                    this.validationResult.Add(new ErrorMessage("Segment " + i.ToString(), "dev_sId_238")); //Wrong parameter in Segment
                    res = false;
                }
            }
            // The result is also kept in valid, which Initialize checks before computing heights.
            valid = res;
            return res;
        }

        /// <summary>
        /// Places newSeg at index, appending it when index is past the end. With autoInitialize it
        /// sizes the new segment to fit its neighbours: the segment above (index - 1) supplies its
        /// bottom widths and the one below (index + 1) supplies its top widths. Height comes from
        /// the segment below if there is one, otherwise from the one above; with no neighbours, all
        /// sizes become 0.
        /// </summary>
        public void InsertSegment(TankSegment newSeg, int index, bool autoInitialize)
        {
            if (index >= Items.Count)
            {
                this.Items.Add(newSeg);
                // Takes the position where the appended segment actually landed, so the neighbour
                // lookups below use it.
                index = Items.IndexOf(newSeg);
            }
            else
            {
                this.Items.Insert(index, newSeg);
            }

            if (autoInitialize)
            {
                int idxPrev;
                int idxNext;
                double wPrev = 0;
                double hPrev = 0;
                double wNext = 0;
                double hNext = 0;
                double hIns = 0;
                // find dimensions from prev and next segments
                // if dimensions are found they must get from there
                // if dimensions are == 0 they are taken from prev or next
                // height is always taken from existing segment
                idxPrev = index - 1;
                idxNext = index + 1;
                // With only a segment above, its bottom widths also serve as the new segment's
                // bottom widths, so a cone or pyramid gets equal top and bottom.
                if (idxPrev >= 0)
                {
                    TankSegment prev = Items[idxPrev];
                    hIns = prev.Height;
                    prev.GetBottomDimensions(ref wPrev, ref hPrev);
                    wNext = wPrev;
                    hNext = hPrev;
                }
                // The segment below overrides the bottom widths, and a zero width from above (or
                // no segment above) is filled from below. For example, a cylinder of diameter 4
                // above and a box 2 by 3 below make an inserted cone with top 4 and bottom 2, and
                // the height of the box.
                if (idxNext < Items.Count)
                {
                    TankSegment next = Items[idxNext];
                    hIns = next.Height;
                    next.GetTopDimensions(ref wNext, ref hNext);
                    if (wPrev == 0)
                    {
                        wPrev = wNext;
                    }
                    if (hPrev == 0)
                    {
                        hPrev = hNext;
                    }
                }
                // inserted has height of next or prev segment
                // width of inserted segment is different for different shape
                newSeg.Height = hIns;
                // Boxes and cylinders take the widths from above, while cones and pyramids take
                // their top from above and their bottom from below. A cone uses only the x widths.
                if (newSeg is TankSegmentBox)
                {
                    (newSeg as TankSegmentBox).XWidth = wPrev;
                    (newSeg as TankSegmentBox).YWidth = hPrev;
                }
                if (newSeg is TankSegmentCone)
                {
                    (newSeg as TankSegmentCone).DiameterBottom = wNext;
                    (newSeg as TankSegmentCone).DiameterTop = wPrev;
                }
                if (newSeg is TankSegmentCylinder)
                {
                    (newSeg as TankSegmentCylinder).Diameter = wPrev;
                }
                if (newSeg is TankSegmentPyramid)
                {
                    (newSeg as TankSegmentPyramid).XWidthBottom = wNext;
                    (newSeg as TankSegmentPyramid).YWidthBottom = hNext;
                    (newSeg as TankSegmentPyramid).XWidthTop = wPrev;
                    (newSeg as TankSegmentPyramid).YWidthTop = hPrev;
                }
            }
        }

        /// <summary>
        /// Multiplies every length of every segment by dFactor, including the derived Habs, H0 and
        /// H100; Npts is not changed.
        /// </summary>
        public override void ChangeValues(double dFactor)
        {
            foreach (TankSegment seg in Items)
            {
                seg.ChangeValues(dFactor);
            }
        }


        /// <summary>
        /// Builds the byte record for the linearization documentation. It holds two fixed header
        /// bytes, the unit code as one byte, the two fading heights and the sensor position as
        /// floats, a one-byte segment count, and then one Store record per segment in top-to-bottom
        /// order. ReadFromLinearizationDocu reads the same layout.
        /// </summary>
        public override List<byte> GetBytesForLinearizationDocu(DtmMethodArgument arg, float fadingOutH1, float fadingOutH2, int unitCode, float sensorPosition)
        {
            List<byte> bytes = new List<byte>();

            bytes.Add(5);
            bytes.Add(1);

            bytes.Add((byte)unitCode);
            ByteArray.FloatToBytesVVO3(fadingOutH1, bytes);
            ByteArray.FloatToBytesVVO3(fadingOutH2, bytes);
            ByteArray.FloatToBytesVVO3(sensorPosition, bytes);

            // The cast keeps only the low 8 bits, so the count is exact only up to 255 segments.
            bytes.Add((byte)(Items.Count));
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Store(bytes);
            }

            return bytes;
        }

        /// <summary>
        /// Parses a record in the layout written by GetBytesForLinearizationDocu into the method's
        /// LinAssist_ variables, starting after the two header bytes. Each float advances the index
        /// by 4, so each segment record takes 21 bytes: a shape byte and five floats.
        /// </summary>
        public static void ReadFromLinearizationDocu(DtmMethodArgument arg, byte[] bytes)
        {
            int bIndex = 2;
            UnitList units = new UnitList(arg.Context.TypeData.UnitTableSelection);

            // The vessel type variable is set to a fixed 4. The unit byte is converted back by
            // GetUnitCodeFromHart for the context's unit table selection.
            arg.Variables.GetVariable("LinAssist_VesselType").ValueInt = 4;
            arg.Variables.GetVariable("LinAssist_VesselTypeUnit").ValueInt = UnitList.GetUnitCodeFromHart(bytes[bIndex++], arg.Context.TypeData.UnitTableSelection);

            arg.Variables.GetVariable("LinAssist_FadingOutH1").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, bIndex);
            bIndex += 4;

            arg.Variables.GetVariable("LinAssist_FadingOutH2").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, bIndex);
            bIndex += 4;

            arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl = ByteArray.BytesToFloatVVO3(bytes, bIndex);
            bIndex += 4;
            // The empty distance read from the record is also copied into
            // LinAssist_SocketCorrection.
            arg.Variables.GetVariable("LinAssist_SocketCorrection").ValueDbl = arg.Variables.GetVariable("LinAssist_EmptyDistance").ValueDbl;

            byte nrOfSegments = bytes[bIndex++];

            TankDefinitionSegment resultTank = new TankDefinitionSegment();
            // Every segment record is read in full, even for an unknown shape code, so the index
            // stays aligned and the unknown shape is then skipped. Codes 0 to 3 match
            // TankSegmentType, and the width slots match the layout Store writes.
            for (byte i = 0; i < nrOfSegments; i++)
            {
                byte shape = bytes[bIndex++];
                float height = ByteArray.BytesToFloatVVO3(bytes, bIndex);
                bIndex += 4;
                float width1 = ByteArray.BytesToFloatVVO3(bytes, bIndex);
                bIndex += 4;
                float width2 = ByteArray.BytesToFloatVVO3(bytes, bIndex);
                bIndex += 4;
                float width3 = ByteArray.BytesToFloatVVO3(bytes, bIndex);
                bIndex += 4;
                float width4 = ByteArray.BytesToFloatVVO3(bytes, bIndex);
                bIndex += 4;

                switch (shape)
                {
                    case 0:
                        var box = new TankSegmentBox();
                        // Going through ToString and double.Parse gives the double nearest to the
                        // float's decimal text rather than its exact binary value. For example,
                        // 0.1f becomes 0.1 instead of 0.100000001490116.
                        box.XWidth = double.Parse(width1.ToString());
                        box.YWidth = double.Parse(width2.ToString());
                        box.Height = double.Parse(height.ToString());
                        resultTank.Items.Add(box);
                        break;
                    case 1:
                        var pyra = new TankSegmentPyramid();
                        pyra.XWidthTop = double.Parse(width1.ToString());
                        pyra.YWidthTop = double.Parse(width2.ToString());
                        pyra.XWidthBottom = double.Parse(width3.ToString());
                        pyra.YWidthBottom = double.Parse(width4.ToString());
                        pyra.Height = double.Parse(height.ToString());
                        resultTank.Items.Add(pyra);
                        break;
                    case 2:
                        var cyl = new TankSegmentCylinder();
                        cyl.Diameter = double.Parse(width1.ToString());
                        cyl.Height = double.Parse(height.ToString());
                        resultTank.Items.Add(cyl);
                        break;
                    case 3:
                        var cone = new TankSegmentCone();
                        // Cones use slots 1 and 3, the same slots Store fills with DiameterTop and
                        // DiameterBottom.
                        cone.DiameterTop = double.Parse(width1.ToString());
                        cone.DiameterBottom = double.Parse(width3.ToString());
                        cone.Height = double.Parse(height.ToString());
                        resultTank.Items.Add(cone);
                        break;
                }
            }
            // The rebuilt tank is stored as serialized text. Initialize is not called, so Habs and
            // the other derived values stay at a new segment's defaults.
            arg.Variables.GetVariable("LinAssist_Segments").ValueStr = resultTank.Serialize();

        }
    }


    /// <summary>
    /// Base for one tank segment. It holds the shared height and name, the derived values Habs, H0,
    /// H100, Npts and InRange that Initialize and Calculate fill in, and the byte layout used by
    /// Store. Subclasses supply the widths, the validation and the scaling.
    /// </summary>
    public abstract class TankSegment : INamedItem
    {
        /// <summary>
        /// The numeric values are the shape codes written by Store and read by
        /// ReadFromLinearizationDocu, so existing byte records depend on them staying the same.
        /// </summary>
        public enum TankSegmentType : int
        {
            box = 0,
            pyramid = 1,
            cylinder = 2,
            cone = 3
        }

        public TankSegment()
        {
            // Defaults to the box shape; each subclass constructor overwrites Shape with its own.
            this.shape = TankSegmentType.box;
            this.height = 0;
            this.name = "";
        }

        /// <summary>
        /// Selects which dimension SetProperty changes: h is the height, xT and yT the top widths,
        /// and xB and yB the bottom widths. Each subclass maps these onto the widths it has.
        /// </summary>
        public enum Properties : int
        {
            h = 0,
            xT = 1,
            yT = 2,
            xB = 3,
            yB = 4
        }

        TankSegmentType shape;

        double height;
        string name;
        /// <summary>
        /// h0 and h100 are the lower and upper usable heights inside the segment, measured from its
        /// bottom and set by Calculate. habs is the absolute bottom height set by Initialize, and
        /// npts is the sample count Calculate gives cones and pyramids.
        /// </summary>
        double h0;
        double h100;
        int npts;
        double habs;

        bool inRange;


        [XmlAttribute]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlAttribute]
        public TankSegmentType Shape
        {
            get { return shape; }
            set { shape = value; }
        }

        [XmlAttribute]
        public double Height
        {
            get { return (height); }
            set { height = value; }
        }

        [XmlAttribute]
        public double Habs
        {
            get { return (habs); }
            set { habs = value; }
        }

        [XmlAttribute]
        public double H0
        {
            get { return (h0); }
            set { h0 = value; }
        }


        [XmlAttribute]
        public double H100
        {
            get { return (h100); }
            set { h100 = value; }
        }

        [XmlAttribute]
        public int Npts
        {
            get { return (npts); }
            set { npts = value; }
        }

        [XmlAttribute]
        public bool InRange
        {
            get { return inRange; }
            set { inRange = value; }
        }


        /// <summary>
        /// Scales the heights shared by all shapes, then lets the subclass scale its widths. For
        /// example, dFactor 1000 turns a height of 1.5 into 1500.
        /// </summary>
        public void ChangeValues(double dFactor)
        {
            h0 *= dFactor;
            h100 *= dFactor;
            height *= dFactor;
            habs *= dFactor;

            ChangeSegmentSpecificValues(dFactor);
        }



        /// <summary>
        /// Appends one record: the shape byte, the height, and always four width floats, with zeros
        /// where the shape has fewer widths, so every record has the same six fields whatever the
        /// shape. Sizes are narrowed from double to float.
        /// </summary>
        public void Store(List<byte> bytes)
        {
            TankSegment me = this;
            bytes.Add((byte)shape);

            ByteArray.FloatToBytesVVO3((float)Height, bytes);

            if (this is TankSegmentBox)
            {
                var t = me as TankSegmentBox;
                ByteArray.FloatToBytesVVO3((float)t.XWidth, bytes);
                ByteArray.FloatToBytesVVO3((float)t.YWidth, bytes);
                ByteArray.FloatToBytesVVO3(0, bytes);
                ByteArray.FloatToBytesVVO3(0, bytes);
            }
            if (this is TankSegmentCone)
            {
                var t = me as TankSegmentCone;
                ByteArray.FloatToBytesVVO3((float)t.DiameterTop, bytes);
                ByteArray.FloatToBytesVVO3(0, bytes);
                ByteArray.FloatToBytesVVO3((float)t.DiameterBottom, bytes);
                ByteArray.FloatToBytesVVO3(0, bytes);
            }
            if (this is TankSegmentCylinder)
            {
                var t = me as TankSegmentCylinder;
                ByteArray.FloatToBytesVVO3((float)t.Diameter, bytes);
                ByteArray.FloatToBytesVVO3(0, bytes);
                ByteArray.FloatToBytesVVO3(0, bytes);
                ByteArray.FloatToBytesVVO3(0, bytes);
            }
            if (this is TankSegmentPyramid)
            {
                var t = me as TankSegmentPyramid;
                ByteArray.FloatToBytesVVO3((float)t.XWidthTop, bytes);
                ByteArray.FloatToBytesVVO3((float)t.YWidthTop, bytes);
                ByteArray.FloatToBytesVVO3((float)t.XWidthBottom, bytes);
                ByteArray.FloatToBytesVVO3((float)t.YWidthBottom, bytes);
            }

        }

        /// <summary>
        /// Return the x and y widths at the top and bottom ends; InsertSegment uses them to size a
        /// new neighbour, and round shapes report their diameter in both.
        /// </summary>
        public abstract void GetTopDimensions(ref double x, ref double y);
        public abstract void GetBottomDimensions(ref double x, ref double y);
        /// <summary>
        /// Parses propVal and sets the chosen dimension, returning false only when parsing fails.
        /// </summary>
        public abstract bool SetProperty(Properties p, string propVal);

        /// <summary>
        /// MaxWidth feeds wTotal in Initialize, and Validate decides whether the segment is usable.
        /// ChangeSegmentSpecificValues scales the widths for ChangeValues.
        /// </summary>
        public abstract double MaxWidth();
        public abstract bool Validate();

        public abstract void ChangeSegmentSpecificValues(double dFactor);

    }

    /// <summary>
    /// Rectangular prism with the same x and y widths at its top and bottom.
    /// </summary>
    public class TankSegmentBox : TankSegment
    {
        double xWidth;
        double yWidth;

        public TankSegmentBox()
        {
            this.Shape = TankSegmentType.box;
        }

        public TankSegmentBox(double h, double x, double y)
        {
            this.Height = h;
            this.xWidth = x;
            this.yWidth = y;
            this.Shape = TankSegmentType.box;
        }

        [XmlAttribute]
        public double XWidth
        {
            get { return xWidth; }
            set { xWidth = value; }
        }

        [XmlAttribute]
        public double YWidth
        {
            get { return yWidth; }
            set { yWidth = value; }
        }

        /// <summary>
        /// All three sizes must be strictly positive.
        /// </summary>
        public override bool Validate()
        {
            return ((yWidth > 0) && (xWidth > 0) && (Height > 0));
        }

        public override void GetTopDimensions(ref double x, ref double y)
        {
            x = xWidth;
            y = yWidth;
        }
        public override void GetBottomDimensions(ref double x, ref double y)
        {
            x = xWidth;
            y = yWidth;
        }
        /// <summary>
        /// Top and bottom selectors set the same width because a box has one cross-section. An
        /// unparsable string returns false with nothing changed.
        /// </summary>
        public override bool SetProperty(Properties p, string propVal)
        {
            double val;
            try
            {
                val = DtmMethodsBase.DoubleParse(propVal);
            }
            catch
            {
                return false;
            }
            switch (p)
            {
                case Properties.h:
                    Height = val; break;
                case Properties.xB:
                    xWidth = val; break;
                case Properties.yB:
                    yWidth = val; break;
                case Properties.xT:
                    xWidth = val; break;
                case Properties.yT:
                    yWidth = val; break;
            }
            return true;
        }

        /// <summary>
        /// The larger of the two widths, e.g. 2 by 5 gives 5.
        /// </summary>
        public override double MaxWidth()
        {
            return (Math.Max(xWidth, yWidth));
        }

        public override void ChangeSegmentSpecificValues(double dFactor)
        {
            xWidth *= dFactor;
            yWidth *= dFactor;
        }
    }

    /// <summary>
    /// Rectangular frustum whose x and y widths change linearly from bottom to top.
    /// </summary>
    public class TankSegmentPyramid : TankSegment
    {
        double xWidthTop;
        double yWidthTop;
        double xWidthBottom;
        double yWidthBottom;

        public TankSegmentPyramid()
        {
            this.Shape = TankSegmentType.pyramid;
        }

        public TankSegmentPyramid(double h, double xTop, double yTop, double xBottom, double yBottom)
        {
            this.Height = h;
            this.xWidthTop = xTop;
            this.yWidthTop = yTop;
            this.xWidthBottom = xBottom;
            this.yWidthBottom = yBottom;
            this.Shape = TankSegmentType.pyramid;
        }

        [XmlAttribute]
        public double XWidthTop
        {
            get { return xWidthTop; }
            set { xWidthTop = value; }
        }
        [XmlAttribute]
        public double YWidthTop
        {
            get { return yWidthTop; }
            set { yWidthTop = value; }
        }
        [XmlAttribute]
        public double XWidthBottom
        {
            get { return xWidthBottom; }
            set { xWidthBottom = value; }
        }
        [XmlAttribute]
        public double YWidthBottom
        {
            get { return yWidthBottom; }
            set { yWidthBottom = value; }
        }

        /// <summary>
        /// Height and all four widths must be strictly positive, so a pyramid cannot end in a
        /// point.
        /// </summary>
        public override bool Validate()
        {
            bool res = true;
            if (Height <= 0)
                res = false;
            if ((xWidthBottom <= 0) || (yWidthBottom <= 0))
                res = false;
            if ((xWidthTop <= 0) || (yWidthTop <= 0))
                res = false;
            return res;
        }

        public override void GetTopDimensions(ref double x, ref double y)
        {
            x = xWidthTop;
            y = yWidthTop;
        }
        public override void GetBottomDimensions(ref double x, ref double y)
        {
            x = xWidthBottom;
            y = yWidthBottom;
        }
        public override bool SetProperty(Properties p, string propVal)
        {
            double val;
            try
            {
                val = DtmMethodsBase.DoubleParse(propVal);
            }
            catch
            {
                return false;
            }
            switch (p)
            {
                case Properties.h:
                    Height = val; break;
                case Properties.xB:
                    xWidthBottom = val; break;
                case Properties.yB:
                    yWidthBottom = val; break;
                case Properties.xT:
                    xWidthTop = val; break;
                case Properties.yT:
                    yWidthTop = val; break;
            }
            return true;
        }

        /// <summary>
        /// The largest of the four widths at either end.
        /// </summary>
        public override double MaxWidth()
        {
            return (Math.Max(Math.Max(xWidthTop, yWidthTop), Math.Max(xWidthBottom, yWidthBottom)));
        }

        public override void ChangeSegmentSpecificValues(double dFactor)
        {
            xWidthTop *= dFactor;
            yWidthTop *= dFactor;
            xWidthBottom *= dFactor;
            yWidthBottom *= dFactor;
        }
    }

    /// <summary>
    /// Circular cylinder with a single diameter.
    /// </summary>
    public class TankSegmentCylinder : TankSegment
    {
        double diameter;

        public TankSegmentCylinder()
        {
            this.Shape = TankSegmentType.cylinder;
        }

        public TankSegmentCylinder(double h, double dia)
        {
            this.Height = h;
            this.diameter = dia;
            this.Shape = TankSegmentType.cylinder;
        }

        /// <summary>
        /// A diameter of 0 passes, while Height must be strictly positive.
        /// </summary>
        public override bool Validate()
        {
            return ((diameter >= 0) && (Height > 0));
        }

        [XmlAttribute]
        public double Diameter
        {
            get { return diameter; }
            set { diameter = value; }
        }

        public override void GetTopDimensions(ref double x, ref double y)
        {
            x = diameter;
            y = diameter;
        }
        public override void GetBottomDimensions(ref double x, ref double y)
        {
            x = diameter;
            y = diameter;
        }
        /// <summary>
        /// Every width selector sets the single diameter.
        /// </summary>
        public override bool SetProperty(Properties p, string propVal)
        {
            double val;
            try
            {
                val = DtmMethodsBase.DoubleParse(propVal);
            }
            catch
            {
                return false;
            }
            switch (p)
            {
                case Properties.h:
                    Height = val; break;
                case Properties.xB:
                    diameter = val; break;
                case Properties.yB:
                    diameter = val; break;
                case Properties.xT:
                    diameter = val; break;
                case Properties.yT:
                    diameter = val; break;
            }
            return true;
        }

        public override double MaxWidth()
        {
            return (diameter);
        }

        public override void ChangeSegmentSpecificValues(double dFactor)
        {
            diameter *= dFactor;
        }
    }

    /// <summary>
    /// Circular frustum with top and bottom diameters that may differ.
    /// </summary>
    public class TankSegmentCone : TankSegment
    {
        double diameterTop;
        double diameterBottom;

        public TankSegmentCone()
        {
            this.Shape = TankSegmentType.cone;
        }

        public TankSegmentCone(double h, double diaTop, double diaBottom)
        {
            this.Height = h;
            this.diameterTop = diaTop;
            this.diameterBottom = diaBottom;
            this.Shape = TankSegmentType.cone;
        }

        [XmlAttribute]
        public double DiameterTop
        {
            get { return diameterTop; }
            set { diameterTop = value; }
        }
        [XmlAttribute]
        public double DiameterBottom
        {
            get { return diameterBottom; }
            set { diameterBottom = value; }
        }

        public override bool Validate()
        {
            // Both diameters must be non-negative and at most one may be 0, so a cone may end in a
            // point at its top or bottom. For example, (0, 2) passes and (0, 0) fails; Height must
            // be strictly positive.
            return ((diameterTop >= 0 && diameterBottom > 0) || (diameterTop > 0 && diameterBottom >= 0)) && (Height > 0);
        }
        public override void GetTopDimensions(ref double x, ref double y)
        {
            x = diameterTop;
            y = diameterTop;
        }
        public override void GetBottomDimensions(ref double x, ref double y)
        {
            x = diameterBottom;
            y = diameterBottom;
        }
        /// <summary>
        /// x and y selectors at the same end both set that end's diameter.
        /// </summary>
        public override bool SetProperty(Properties p, string propVal)
        {
            double val;
            try
            {
                val = DtmMethodsBase.DoubleParse(propVal);
            }
            catch
            {
                return false;
            }
            switch (p)
            {
                case Properties.h:
                    Height = val; break;
                case Properties.xB:
                    diameterBottom = val; break;
                case Properties.yB:
                    diameterBottom = val; break;
                case Properties.xT:
                    diameterTop = val; break;
                case Properties.yT:
                    diameterTop = val; break;
            }
            return true;
        }

        public override double MaxWidth()
        {
            return (Math.Max(diameterTop, diameterBottom));
        }

        public override void ChangeSegmentSpecificValues(double dFactor)
        {
            diameterTop *= dFactor;
            diameterBottom *= dFactor;
        }
    }


    /// <summary>
    /// Ordered segment list in which index 0 is the top of the tank, so MoveUp moves a segment
    /// toward the top and MoveDown moves it toward the bottom.
    /// </summary>
    public class TankSegmentCollection : NamedItemList<TankSegment>
    {
        public bool MoveUp(int index)
        {
            // Swaps the entry with the previous one; index 0 cannot move up, and that case returns
            // false.
            if ((index > 0) && (this.Count > 1))
            {
                //	store the value
                TankSegment temp = this[index];

                this[index] = this[index - 1];
                this[index - 1] = temp;
                return true;
            }
            else
                return false;
        }

        public bool MoveDown(int index)
        {
            // Swaps the entry with the next one; the last entry cannot move down, and that case
            // returns false.
            if ((index < this.Count - 1) && (this.Count > 1))
            {
                // store the value
                TankSegment temp = this[index];

                this[index] = this[index + 1];
                this[index + 1] = temp;
                return true;
            }
            else
                return false;
        }

    }
}
