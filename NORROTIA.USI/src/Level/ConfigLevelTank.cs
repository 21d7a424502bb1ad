using System;
using System.Xml.Serialization;
using NORROTIA.USI.Common;
using NORROTIA.Framework;
using NORROTIA.Framework.Server;
using NORROTIA.USI;

namespace NORROTIA.USI.Level
{
/// <summary>
/// User tank shape definition
/// </summary>
	public class ConfigLevelTank
	{
    #region Description


        #region Declaration
        private ConfigSensor sensor = null;
        public ConfigSensor Sensor
        {
            get { return sensor; }
            set { sensor = value; }
        }
        /// <summary>
        /// tank index
        /// </summary>
        private int index;
        
        /// <summary>
        /// number of points asserted (if lookup)
        /// </summary>
        private int numberOfPoints;

        /// <summary>
        /// true if the tank is managed
        /// </summary>
        private bool isEnabled = false;
        /// <summary>
        /// true if the temperature is set manually
        /// </summary>
        private bool tempManual;
        /// <summary>
        /// tank temperature
        /// </summary>
        private float tempManualValue;

        /// <summary>
        /// Des que l'un des parametre change
        /// </summary>
        public event EventHandler Changed;
        /// <summary>
        /// Des que l'etat change
        /// </summary>
        public event EventHandler EnabledChanged;
        /// <summary>
        /// Des que le nom change
        /// </summary>
        public event EventHandler NameChanged;
        /// <summary>
        /// Des que les dimensions changent
        /// </summary>
        public event EventHandler DimensionChanged;
        #endregion


            #region Constructors
        private LookupTablePoint[] universalPoints = new LookupTablePoint[32];
        /// <summary>
        /// Constructor tank
        /// </summary>
        /// <param name="index">Tank number</param>
        public ConfigLevelTank(int index)
        {
            // The index is stored as given and no range check is made.
            this.index = index;
            
            // Parametres par defaut

            this.isEnabled = true;
            this.heightInMm = 6000;
            this.name = "Tank";

            this.shape= eTankShape.CylinderVertical;
            this.dimensionTankRadiusInMm= 3000;
            this.dimensionEllipseHeightInMm= 3000;
            this.dimensionConeHeightInMm= 2000;
            this.dimensionTankLengthInMm= 3000;
            this.dimensionEllipseRadiusInMm= 3000;
            this.dimensionTankWidthInMm= 2000;
            this.dimensionChuteHeightInMm= 1000;
            // 169650 L is the default vertical cylinder at full height: pi * 3^2 * 6 = 169.6 m3,
            // rounded to the nearest litre.
            this.volumeMaxInL= 169650;
            this.displayTonne = false;
            this.specificGravity= 1.0F;
            this.tempManual = false;
            this.tempManualValue= 20F;
            // Every slot gets a zero point so the table never holds null entries, even before
            // NumberOfPoints is set.
            universalPoints = new LookupTablePoint[32];
            for(int i = 0; i < universalPoints.Length; i++)
            {
                this.universalPoints[i] = new LookupTablePoint(0, 0);
            }

            sensor= new ConfigSensor();
        }
        /// <summary>
        /// Constructor tank
        /// </summary>
        public ConfigLevelTank() : this(0)
        {
        }
        #endregion

            #region Public
            #region Properties
        /// <summary>
        /// Number of points asserted (if lookup)
        /// </summary>
        public int NumberOfPoints
        {
            get { return this.numberOfPoints; }
            set { this.numberOfPoints = value; }
        }

        /// <summary>
        /// Getter / Setter of temperature
        /// </summary>
        public bool IsTemperatureManual
        {
            get { return this.tempManual; }
            set
            {
                this.tempManual = value;
            }
        }

        /// <summary>
        /// Getter / Setter of temperature
        /// </summary>
        public float TemperatureManual
        {
            get { return this.tempManualValue; }
            set 
            {
                this.tempManualValue = value;
            }
        }


        /// <summary>
        /// tank activate or not
        /// </summary>
        public bool IsEnabled
		{
			get
			{
				return isEnabled;
			}
			set
			{
				isEnabled= value;
				OnEnabledChanged();
			}
		}
    
        /// <summary>
        /// Valeur de la hauteur
        /// </summary>
        public int HeightInMm
		{
			get
			{
                return heightInMm;
			}
			set
			{
                heightInMm= value;
                OnChanged();
                this.OnDimensionChanged();
			}
		}

        /// <summary>
        /// Name of tank
        /// </summary>
        public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name= value;
				OnChanged();
				OnNameChanged();
			}
		}

        /// <summary>
        /// Radius of tank
        /// </summary>
        public int DimensionTankRadiusInMm
        {
            get
            {
                return dimensionTankRadiusInMm;
            }
            set
            {
                dimensionTankRadiusInMm = value;
            }
        }

        /// <summary>
        /// Height of Ellips
        /// </summary>
        public int DimensionEllipseHeightInMm
        {
            get
            {
                return dimensionEllipseHeightInMm;
            }
            set
            {
                dimensionEllipseHeightInMm = value;
            }
        }

        /// <summary>
        /// Height of cone
        /// </summary>
        public int DimensionConeHeightInMm
        {
            get
            {
                return dimensionConeHeightInMm;
            }
            set
            {
                dimensionConeHeightInMm = value;
            }
        }

        /// <summary>
        /// Length of tank
        /// </summary>
        public int DimensionTankLengthInMm
        {
            get
            {
                return dimensionTankLengthInMm;
            }
            set
            {
                dimensionTankLengthInMm = value;
            }
        }

        /// <summary>
        /// Radius of Ellips
        /// </summary>
        public int DimensionEllipseRadiusInMm
        {
            get
            {
                return dimensionEllipseRadiusInMm;
            }
            set
            {
                dimensionEllipseRadiusInMm = value;
            }
        }

        /// <summary>
        /// Width of tank
        /// </summary>
        public int DimensionTankWidthInMm
        {
            get
            {
                return dimensionTankWidthInMm;
            }
            set
            {
                dimensionTankWidthInMm = value;
            }
                
        }

        /// <summary>
        /// Height of chute
        /// </summary>
        public int DimensionChuteHeightInMm
        {
            get
            {
                return dimensionChuteHeightInMm;
            }
            set
            {
                dimensionChuteHeightInMm = value;
            }
        }


        /// <summary>
        /// Shape of tank
        /// </summary>
        public eTankShape Shape
        {
            get
            {
                return shape;
            }
            set
            {
                shape = value;
                // Changing the shape recomputes VolumeMaxInL at once from the current height. It
                // does not raise DimensionChanged.
                CalculateVolumeMax();
            }
        }
        
        public string ShapeString
        {
            get
            {
                return Toolbox.GetEnumDescription(shape);
            }
            set
            {
                // The shape is matched by its enum description text. If no description matches,
                // the current shape is kept.
                foreach (Enum item in Toolbox.GetEnumItem(eTankShape.None))
                {
                    if (Toolbox.GetEnumDescription(item) == value)
                    {
                        shape = (eTankShape)item;
                        break;
                    }                
                }
            }
        }
        /// <summary>
        /// Volume of tank
        /// </summary>
        public int VolumeMaxInL
        {
            get
            {
                return volumeMaxInL;
            }
            set
            {
                volumeMaxInL = value;
                OnDimensionChanged();
            }
        }

        /// <summary>
        /// This is the full volume in litres times specific gravity. With a gravity of 1.0 it
        /// equals VolumeMaxInL.
        /// </summary>
        public float WeightMax
        {
            get
            {
                return VolumeMaxInL * SpecificGravity;
            }
        }



        public bool DisplayWeight
        {
            get
            {
                return displayTonne;
            }
            set
            {
                displayTonne = value;
            }
        }

        /// <summary>
        /// Specific gravity of tank
        /// </summary>
        public float SpecificGravity
        {
            get
            {
                return specificGravity;
            }
            set
            {
                specificGravity = value;
            }
        }

        /// <summary>
        /// point table for generic shape
        /// </summary>
        public LookupTablePoint[] UniversalPoints
        {
            get { return universalPoints; }
            set { universalPoints = value; }
        }

        #endregion
        #region Methods
        /// <summary>
        /// Calculate the maximum volume for the actual shape
        /// </summary>
        public void CalculateVolumeMax()
        {
            // This writes the field directly, so DimensionChanged is not raised.
            volumeMaxInL = this.FcCalVol(this.heightInMm);
        }

        /// <summary>
        /// Calcul du volume pour un niveau donne
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        public int FcCalVol(int l)
        {
            float r;
            float c;
            float h3;
            float j;
            float k;
            float rm;
            float z;
            float v;

            r = dimensionTankRadiusInMm/1000.0f; /*m*/
            c = dimensionTankWidthInMm/1000.0f; /*m*/
            h3 = dimensionTankLengthInMm / 1000.0f; /*m*/
            j = dimensionChuteHeightInMm/1000.0f; /*m*/
            k = dimensionEllipseRadiusInMm / 1000.0f; /*m*/
            v = dimensionEllipseHeightInMm / 1000.0f; /*m*/
            z = dimensionConeHeightInMm / 1000.0f; /*m*/

            rm = (float) Math.PI * r * r;
            float l2 = l / 1000.0f;
            float vol = 0;
            if (shape == eTankShape.None)
            {
                return 0;
            }

            else if (shape == eTankShape.Rectangle)
            {
                vol = l2 * c * h3;

            }
            else if ((shape == eTankShape.RectangleOblique) || (shape == eTankShape.RectangleChute))
            {
                // Above the chute height the bottom is a wedge of half the full section. Below it
                // the wetted width grows with the level, so the volume grows with its square.
                if (l2 > j)
                {
                    float v1 = c * h3 * j / 2;
                    float v2 = c * h3 * (l2 - j);
                    vol = v2 + v1;
                }
                else
                {
                    if (j != 0)
                    {
                        // At l2 = j this gives c*h3*j/2, which equals the wedge volume used
                        // above j. The two branches therefore meet at that point.
                        float alpha = c * h3 / j / 2;
                        vol = l2 * l2 * alpha;
                    }
                    else { vol = 0; }

                }

			}
			else if(shape == eTankShape.CylinderHorizontal)
            {
                if (r == 0)
                {
                    vol = 0;
                } 
                else 
                {
                    // The level is clamped to the diameter so the segment formula stays inside its
                    // domain.
                    if (l2 > (2 * r))
                    {
                        l2 = 2 * r;
                    }
                    if (l2 > r)
                    {
                        k = l2 - r;
                    }
                    else
                    {
                        k = r -l2;
                    }
                    // Here vol is only a temporary value, r^2 - k^2. The square-root guard keeps
                    // it from going negative through float rounding.
                    vol = r * r - k * k;
                    float v1 = 0f;
                    float v2 = 0f;
                    if (vol > 0)
                    {
                        v1 = k * (float)Math.Sqrt(Convert.ToDouble(vol));
                    }
                        v2= r * r * (float)Math.Asin( Convert.ToDouble(k / r));
                    float v3 = h3 * (v1 + v2);

                    // v4 is the half-full volume. The segment part is added above the centre line
                    // and subtracted below it.
                    float v4 = rm * h3 * 0.5f;
                    if (l2 > r)
                    {
                        vol = v4 + v3;
                    }
                    else
                    {
                        vol = v4 - v3;
                    }

                }
            }
            else if (shape == eTankShape.CylinderHorizontalEllipse)
            {
                if (r == 0)
                {
                    vol = 0;
                }
                else
                {
                    if (l2 > (2 * r))
                    {
                        l2 = 2 * r;
                    }

                    // The level is clamped to 2r before this, so (2r - l2) * l2 is never negative
                    // under the square root.
                    float alpha = (2 * r - l2) * l2;
                    alpha = (float)Math.Sqrt(Convert.ToDouble(alpha));
                    alpha = alpha * (l2 - r);

                    float beta = 1 - l2 / r;
                    beta = (float)Math.Acos(Convert.ToDouble(beta));
                    beta = beta * r * r;

                    float v1 = h3 * (beta + alpha);
                    float v2 = 0f;
                    if (shape == eTankShape.CylinderHorizontalEllipse)
                    {
                        v2 = (float)Math.PI * k * (3 * r - l2) * l2 * l2 / (3 * r);
                    }
                    else
                    {
                        v2 = 0;
                    }
                    vol = v1 + v2;
                }
            }

            else if (shape == eTankShape.CylinderVertical)
            {
                vol = rm * l2;
            }

            else if (shape == eTankShape.CylinderVerticalCone)
            {
                vol = CalculateVolumeCylinderVerticalCone(z, rm, l2, vol);
			}

			else if(shape == eTankShape.CylinderVerticalEllipse)
			{
                // Above the ellipse height, the dished bottom counts as 2/3 of a cylinder of
                // height v.
                if(l2 > v)
				{
                    vol = 2 * (rm * v / 3) + rm * (l2 - v);
				}
                else if (v == 0)
                {
                    vol = 0;
                }
                else
                {
                    float v1 = l2;
                    float v2 = rm * (l2 * l2) / v;
                    float v3 = rm * (v1 * v1 * v1) / (3 * v * v);
                    vol = v2 - v3;
				}

			}
            else if (shape == eTankShape.Sphere)
            {
                // Example: r = 1 m and l = 2 m gives pi*4 - pi*8/3 = 4.19 m3, the volume of a full
                // sphere.
                if (r == 0)
                {
                    vol = 0;
                }
                else
                {
                    if (l2 > (2 * r))
                    {
                        l2 = 2 * r;
                    }
                    float v1 = rm * (l2 * l2) / r;
                    float v2 = rm * (l2 * l2 * l2) / (3 * (r * r));
                    vol = v1 - v2;
                }
            }

            else if ((shape != eTankShape.UniversalCurved) && (shape != eTankShape.UniversalLinear))
            {
                // The universal shapes skip every branch, so vol stays 0 here. Shapes not listed
                // also give 0.
                vol = 0;
            }

            // Convert.ToInt32 rounds half to even and throws if the value is beyond the int range.
            return Convert.ToInt32(vol * 1000);
        }

        /// <summary>
        /// The cone counts one third of a cylinder of the same height, and the part above the cone
        /// counts as a full cylinder; a level within the cone fills a smaller cone whose radius
        /// grows with the level. The result parameter is added to, so callers pass their running
        /// volume.
        /// </summary>
        private static float CalculateVolumeCylinderVerticalCone(float dimensionConeHeight, float pirad2, float level, float result)
        {
            float nystab;
            float avant;

            if (level >= dimensionConeHeight)
            {
                nystab = dimensionConeHeight;
                avant = level - dimensionConeHeight;
            }
            else
            {
                nystab = level * level * level / (dimensionConeHeight * dimensionConeHeight);
                avant = 0;
            }

            result = result + pirad2 * avant;
            result = result + (pirad2 * nystab / 3);
            return result;
        }

        /// <summary>
        /// Test whether the actual tank shape is properly defined
        /// </summary>
        /// <returns>true if the tank shape is properly defined</returns>
        public bool IsTankShapeDefined()
		{
            return this.Shape != eTankShape.None;
		}
        #endregion
        #region Events
        /// <summary>
        /// Al significant change occurs
        /// </summary>
        protected virtual void OnChanged()	
        {
            if(Changed!=null)
                Changed(this, new EventArgs());
        }
        private void OnEnabledChanged()		{ if(EnabledChanged!=null) EnabledChanged(this, new EventArgs());}
        private void OnNameChanged()		{ if(NameChanged!=null) NameChanged(this, new EventArgs());}
        private void OnDimensionChanged() { if(DimensionChanged!=null) DimensionChanged(this, new EventArgs());}
            #endregion
        #endregion
        #endregion
    #region Attributs
       
    
        #region Events
    #region Universal
        /// <summary>
        /// Specific Gravity of Tank
        /// </summary>
        private float specificGravity;
        /// <summary>
        /// Tank Total Volume when filled to brim
        /// </summary>
        private int volumeMaxInL;

        /// <summary>
        /// Height of Chute or height of oblique for Shape oblique rectangle
        /// </summary>
        private int dimensionChuteHeightInMm;
        /// <summary>
        /// width of tank for Shape rectangle, oblique rectangle
        /// </summary>
        private int dimensionTankWidthInMm;
        /// <summary>
        /// Radius of tank for shape cylinder
        /// </summary>
        private int dimensionTankRadiusInMm;

        /// <summary>
        /// length of tank for shape rectangle, oblique rectangle, cylinder horizontal ...etc.
        /// </summary>
        private int dimensionTankLengthInMm;

        /// <summary>
        /// Radius Ellipse for shape cylinderHorizontalEllipse
        /// </summary>
        private int dimensionEllipseRadiusInMm;


        /// <summary>
        /// Height of cone for shape cylindreVertical with cone
        /// </summary>
        private int dimensionConeHeightInMm;

        /// <summary>
        /// Height of Ellipse for shape cylinderVerticalEllipse
        /// </summary>
        private int dimensionEllipseHeightInMm;

        /// <summary>
        /// Heap/Depth of Tank
        /// </summary>
        private int heightInMm;

        /// <summary>
        /// Name of tank
        /// </summary>
        private string name = String.Empty;

        /// <summary>
        /// Display the content as weight
        /// </summary>
        private bool displayTonne;
        /// <summary>
        /// shape of tank
        /// </summary>
        private eTankShape shape;

        #endregion
        #endregion

    #endregion    
	}//EndClass
}//EndNameSpace
