/*
 * Lists tank shapes from None as 0 to UniversalCurved as 11. Most members carry an abbreviated
 * Description text.
 */
using NORROTIA.Framework;

namespace NORROTIA.USI.Level
{
   public enum eTankShape
   {
      /// <summary>
      /// Because None is 0, a default eTankShape value holds no shape.
      /// </summary>
      None,
      [Description("Cylinder Vert.")]
      CylinderVertical,
      [Description("Cylinder Vert. Ellipse")]
      CylinderVerticalEllipse,
      [Description("Cylinder Vert. Cone")]
      CylinderVerticalCone,
      [Description("Cylinder Horiz.")]
      CylinderHorizontal,
      [Description("Cylinder Horiz. Ellipse")]
      CylinderHorizontalEllipse,
      [Description("Rectangle")]
      Rectangle,
      [Description("Rectangle Chute")]
      RectangleChute,
      [Description("Rectangle Oblique")]
      RectangleOblique,
      /// <summary>
      /// Sphere has no Description, unlike most of its neighbours.
      /// </summary>
      Sphere,
      [Description("Universal Linear")]
      UniversalLinear,
      [Description("Universal Curved")]
      UniversalCurved
   }
}
