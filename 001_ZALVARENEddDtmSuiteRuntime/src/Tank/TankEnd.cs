using System;
using System.Collections;

using ZALVAREN.EddDtmSuite.Runtime.DtmLibrary;

namespace ZALVAREN.EddDtmSuite.Runtime.Tank
{
    /// <summary>
    /// Description of a container top or bottom part.
    /// </summary>
    public abstract class TankEnd
    {
        /// <summary>
        /// The type of the tank bottom or top.
        /// </summary>
        public enum CapType
        {
            /// <summary>
            /// Kloepper
            /// </summary>
            Dkloepper = 0,
            /// <summary>
            /// Korb
            /// </summary>
            Dkorb = 1,
            /// <summary>
            /// 6608
            /// </summary>
            D6608 = 2,
            /// <summary>
            /// 6618
            /// </summary>
            D6618 = 3,
            /// <summary>
            /// Sphere
            /// </summary>
            Dkugel = 4,
            /// <summary>
            /// Flat end of a tank.
            /// </summary>
            Dflach = 5,
            /// <summary>
            /// Slope end of a tank.
            /// </summary>
            DSchraeg = 6,
            /// <summary>
            /// Cone end of a tank.
            /// </summary>
            Dkegel = 7,
        };

        /// <summary>
        /// Innendurchmesser in mm
        /// </summary>
        protected double innerDia;

        /// <summary>
        /// Hoehe in mm.
        /// </summary>
        protected double height;

        /// <summary>
        /// Typ des Deckels.
        /// </summary>
        protected TankEnd.CapType bodentyp;

        /// <summary>
        /// Abstract method.
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Abstract method.
        /// </summary>
        public abstract double GetRadius(double hx);

        /// <summary>
        /// Abstract method.
        /// </summary>
        public abstract double GetArea(double r, double hx);

        /// <summary>
        /// Abstract method
        /// </summary>
        public abstract bool Validate(ArrayList validationResult);

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TankEnd()
        {
            bodentyp = CapType.Dkloepper;
        }

        /// <summary>
        /// The type of the container top or bottom.
        /// </summary>
        public CapType Bodentyp
        {
            get { return bodentyp; }
        }

        /// <summary>
        /// Attribut height
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double Height
        {
            get
            {
                return this.height;
            }
            set { this.height = value; }
        }

        /// <summary>
        /// Attribute inner diameter [mm].
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double InnerDia
        {
            get { return innerDia; }
            set { innerDia = value; }
        }

        /// <summary>
        /// Each end writes 17 bytes: its type, then four VVO3 floats.
        /// </summary>
        public abstract void Store(System.Collections.Generic.List<byte> bytes);

        /// <summary>
        /// Fixed record so any end type can be read at the same offsets; unused fields are passed
        /// as 0.
        /// </summary>
        protected void StoreEnd(double height, double h1, double wallThk, double coneDia, System.Collections.Generic.List<byte> bytes)
        {
            bytes.Add((byte)bodentyp);
            ByteArray.FloatToBytesVVO3((float)(height), bytes);
            ByteArray.FloatToBytesVVO3((float)(h1), bytes);
            ByteArray.FloatToBytesVVO3((float)(wallThk), bytes);
            ByteArray.FloatToBytesVVO3((float)(coneDia), bytes);
        }
    }

    /// <summary>
    /// End description of a Kloepper type or an Korbboden type of a container.
    /// </summary>
    public abstract class TankEndRounded : TankEnd
    {
        /// <summary>
        /// Radius r1.
        /// </summary>
        protected double r1;
        /// <summary>
        /// Radius r2
        /// </summary>
        protected double r2;

        /// <summary>
        /// Höhe des Streifen des Randes.
        /// </summary>
        protected double h1;
        /// <summary>
        /// Breite des gebogenen Randes in der Höhe addiert.
        /// </summary>
        protected double bh1;
        /// <summary>
        /// Breite des runden Randes.
        /// </summary>
        protected double bh2;

        /// <summary>
        /// m1: Abstand von der vertikalen Achse zum kleinen Randmittelpunkt 
        /// m2:Abstand von der horizontalen Achse zum kleinen Randmittelpunkt 
        /// </summary>
        protected double m1;
        protected double m2;

        /// <summary>
        /// Winkel der Boden und der Deckel beim Übergang vom gebogenen Bereich auf die Zylinderwand.
        /// </summary>		
        protected double al1;
        protected double al2;

        protected double wallThk;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankEndRounded()
        {
        }

        /// <summary>
        /// Attribut h1: Höhe des Streifen des Randes (ohne Flansch)
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double H1
        {
            get { return h1; }
            set { h1 = value; }
        }

        /// <summary>
        /// Attribut WallThickness: Wandstärke in mm. 
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double WallThk
        {
            get { return wallThk; }
            set { wallThk = value; }
        }

        /// <summary>
        /// Geometry of a dished end with crown radius r1 and knuckle radius r2; needs (r1-r2)^2
        /// &gt;= m2^2 or m1 becomes NaN.
        /// </summary>
        protected void initialize()
        {
            double d = innerDia;
            m2 = (d / 2.0) - r2;
            // Horizontal distance between the crown centre and the knuckle centre, from Pythagoras
            // on r1-r2.
            m1 = Math.Sqrt(((r1 - r2) * (r1 - r2)) - (m2 * m2));

            al1 = Math.Atan(m2 / m1);
            al2 = (Math.PI / 2.0) - al1;
            bh1 = r1 - m1;
            bh2 = r2 * Math.Sin(al2);

            // Total end height is the dish depth plus the straight flange h1.
            height = bh1 + h1;
        }

        public override void Store(System.Collections.Generic.List<byte> bytes)
        {
            // Rounded ends store height 0; the reader rebuilds height from the type, H1 and wall
            // thickness.
            StoreEnd(0, this.H1, this.WallThk, 0, bytes);
        }

        /// <summary>
        /// hx is measured from the cylinder joint towards the apex: first the flange, then the
        /// knuckle, then the crown.
        /// </summary>
        protected double getRadius(double hx)
        {
            if (hx < 0) hx = 0;
            double x; // hx - flansch
            double r = 0.0;
            x = hx - h1;
            if (hx < h1) r = this.innerDia / 2.0;
            else if (x < bh2)
            {
                r = (this.innerDia / 2) - r2 + Math.Sqrt((r2 * r2) - (x * x));
            }
            else
            {
                double y = (r1) - (height - (h1 + x));
                // Beyond the crown radius the radius is zero instead of the square root of a
                // negative.
                if (Math.Abs(y) < Math.Abs(r1)) r = Math.Sqrt((r1 * r1) - (y * y));
                else r = 0.0f;
            }
            return r;
        }

        /// <summary>
        /// Überprüft, ob die Angaben gültig sind.
        /// </summary>
        /// <returns>true wenn gültig</returns>
        public override bool Validate(ArrayList validationResult)
        {
            bool bOk = true;

            // Wall thickness is limited to a tenth of the diameter.
            if (wallThk < 0.0 || wallThk > (innerDia / 10.0))
            {
                bOk = false;
                validationResult.Add(new ErrorMessage("WallThk", "Welsalio_sId_151013_110824"));
            }

            if (h1 < 0.0)
            {
                bOk = false;
                validationResult.Add(new ErrorMessage("H1", "Welsalio_sId_151013_110844"));
            }
            return bOk;
        }

    }

    /// <summary>
    /// End description of a Kloepper type of a container.
    /// </summary>
    public class TankEndKloepper : TankEndRounded
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankEndKloepper()
        {
            bodentyp = TankEnd.CapType.Dkloepper;
        }

        public override void Initialize()
        {
            // Radii come from the outer diameter: crown r1 = d, knuckle 0.1*d.
            double d = innerDia + (2.0 * wallThk);
            r1 = d;
            r2 = d * 0.1;

            initialize();
        }

        public override double GetRadius(double hx)
        {
            return getRadius(hx);
        }

        public override double GetArea(double r, double hx)
        {
            return TankDefinitionBase.GetCircleArea(r, hx);
        }
    }

    /// <summary>
    /// End description of a Korbbogen type of a container.
    /// </summary>
    public class TankEndKorbbogen : TankEndRounded
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankEndKorbbogen()
        {
            bodentyp = TankEnd.CapType.Dkorb;
        }

        public override void Initialize()
        {
            double d = innerDia + (2.0 * wallThk);
            // Crown 0.8*d, knuckle 0.154*d.
            r1 = d * 0.8;
            r2 = d * 0.154;

            initialize();
        }

        public override double GetRadius(double hx)
        {
            return getRadius(hx);
        }

        public override double GetArea(double r, double hx)
        {
            return TankDefinitionBase.GetCircleArea(r, hx);
        }
    }

    /// <summary>
    /// End description of an Din 6608 type of a container.
    /// </summary>
    public class TankEndDin6608 : TankEndRounded
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankEndDin6608()
        {
            bodentyp = TankEnd.CapType.D6608;
        }

        /// <summary>
        /// A DIN 6618 end has the shape of a DIN 6608 end; capType (D6608 or D6618) keeps which of
        /// the two it is, so that the type stored for it comes back as given.
        /// </summary>
        public TankEndDin6608(TankEnd.CapType capType)
        {
            bodentyp = capType;
        }

        public override void Initialize()
        {
            double d = innerDia + (2.0 * wallThk);
            r1 = d;
            // Crown r1 = d, knuckle 0.0333*d.
            r2 = d * 0.0333;

            initialize();
        }

        public override double GetRadius(double hx)
        {
            return getRadius(hx);
        }

        public override double GetArea(double r, double hx)
        {
            return TankDefinitionBase.GetCircleArea(r, hx);
        }
    }

    /// <summary>
    /// End description of an Sphere type of a container.
    /// </summary>
    public class TankEndSpheric : TankEnd
    {
        protected double r;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankEndSpheric()
        {
            height = 500;
            bodentyp = TankEnd.CapType.Dkugel;
        }

        public override void Initialize()
        {
            // Sphere radius through the rim and the apex of a cap: r = D^2/(8h) + h/2. Example:
            // D=1000 and h=500 gives 500, a hemisphere.
            r = ((this.innerDia) * (this.innerDia) / (8.0 * height)) + (height / 2.0);
        }

        public double R
        {
            get { return r; }
        }

        public override double GetRadius(double hx)
        {
            if (hx < 0) hx = 0.0;
            double y = r - (height - hx);
            double res;
            if (Math.Abs(y) >= Math.Abs(r)) res = 0.0;
            else res = Math.Sqrt((r * r) - (y * y));
            return res;
        }

        public override double GetArea(double r, double hx)
        {
            return TankDefinitionBase.GetCircleArea(r, hx);
        }

        /// <summary>
        /// Überprüft, ob die Angaben gültig sind.
        /// </summary>
        /// <returns>true wenn gültig</returns>
        public override bool Validate(ArrayList validationResult)
        {
            bool bOk = true;
            // A cap taller than half the diameter is rejected; height must be positive because it
            // divides in Initialize.
            if (height > (innerDia / 2.0) || height <= 0)
            {
                validationResult.Add(new ErrorMessage("Height", "Welsalio_sId_151013_111712"));
                bOk = false;
            }
            return bOk;
        }

        public override void Store(System.Collections.Generic.List<byte> bytes)
        {
            StoreEnd(height, 0, 0, 0, bytes);
        }
    }

    /// <summary>
    /// End description of a flat end of a container.
    /// </summary>
    public class TankEndFlat : TankEnd
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankEndFlat()
        {
            bodentyp = TankEnd.CapType.Dflach;
            height = 0;
        }

        public override void Initialize()
        {
        }

        public override double GetRadius(double hx)
        {
            // A flat end has no volume; Calculate skips flat ends so this is never used for
            // integration.
            return 0.0;
        }

        public override double GetArea(double r, double hx)
        {
            return 0.0;
        }

        /// <summary>
        /// Überprüft, ob die Angaben gültig sind.
        /// </summary>
        /// <returns>true wenn gültig</returns>
        public override bool Validate(ArrayList validationResult)
        {
            return true;
        }

        public override void Store(System.Collections.Generic.List<byte> bytes)
        {
            StoreEnd(0, 0, 0, 0, bytes);
        }
    }

    /// <summary>
    /// End description of a Cone end.
    /// </summary>
    public class TankEndCone : TankEnd
    {
        /// <summary>
        /// Diameter of the end of the cone.
        /// </summary>
        private double endDia;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankEndCone()
        {
            height = 500;
            innerDia = 1000;
            endDia = 500;
            
            bodentyp = TankEnd.CapType.Dkegel;
        }

        public override void Initialize()
        {
        }

        /// <summary>
        /// Attribut endDia
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public double EndDia
        {
            get { return endDia; }
            set { endDia = value; }
        }

        public override double GetRadius(double hx)
        {
            double res = 0.0f;
            if (hx < 0) hx = 0;

            // Linear taper from innerDia at hx=0 to endDia at hx=height; example 1000 to 500 over
            // 500 gives radius 375 at hx=250.
            res = (innerDia - ((hx) * (innerDia - endDia) / height)) / 2.0;
            if (res < 0) res = 0;
            return res;
        }

        public override double GetArea(double r, double hx)
        {
            return TankDefinitionBase.GetCircleArea(r, hx);
        }

        /// <summary>
        /// Überprüft ob die Angaben gültig sind.
        /// </summary>
        /// <returns>true wenn gültig</returns>
        public override bool Validate(ArrayList validationResult)
        {
            bool bOk = true;
            if (height <= 0)
            {
                validationResult.Add(new ErrorMessage("Height", "Welsalio_sId_151013_111742"));
                bOk = false;
            }
            if (endDia >= innerDia)
            {
                validationResult.Add(new ErrorMessage("EndDia", "Welsalio_sId_151013_111834"));
                bOk = false;
            }
            return bOk;
        }

        public override void Store(System.Collections.Generic.List<byte> bytes)
        {
            StoreEnd(height, 0, 0, EndDia, bytes);
        }
    }

    /// <summary>
    /// End description of a slope end.
    /// </summary>
    public class TankEndSlope : TankEnd
    {
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public TankEndSlope()
        {
            height = 1000;
            bodentyp = TankEnd.CapType.DSchraeg;
        }

        public override void Initialize()
        {
        }

        public override double GetRadius(double hx)
        {
            return 0.0;
        }

        /// <summary>
        /// The radius argument is ignored; the area is the circular segment cut by a level inclined
        /// across the full diameter over Height.
        /// </summary>
        public override double GetArea(double dummy, double hx)
        {
            double r = this.innerDia / 2.0;
            double x = this.innerDia * hx / this.Height;
            double res;

            if (x <= 0) return 0.0;
            // At half the diameter Atan would divide by zero, so the half circle is returned
            // directly.
            if (x == r) return ((Math.PI / 2.0) * r * r);

            if (x >= innerDia) return (Math.PI * r * r);

            double alpha = 2.0 * (Math.Atan(Math.Sqrt((r * r) - ((r - x) * (r - x))) / (r - x)));
            // Past the centre r-x is negative and Atan gives a negative angle; adding 2*pi gives
            // the larger segment.
            if (alpha < 0.0) alpha += (2 * Math.PI);

            res = .5 * r * r * (alpha - Math.Sin(alpha));
            return res;
        }

        /// <summary>
        /// Überprüft, ob die Angaben gültig sind.
        /// </summary>
        /// <returns>true wenn gültig</returns>
        public override bool Validate(ArrayList validationResult)
        {
            bool bOk = true;
            if (height <= 0)
            {
                validationResult.Add(new ErrorMessage("Height", "Welsalio_sId_151013_111742"));
                bOk = false;
            }
            return bOk;
        }

        public override void Store(System.Collections.Generic.List<byte> bytes)
        {
            StoreEnd(height, 0, 0, 0, bytes);
        }
    }
}
