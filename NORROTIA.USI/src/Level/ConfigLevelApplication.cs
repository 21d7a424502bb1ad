/*
 * Extends ConfigApplication with a weight unit choice and window tracking thresholds. The weight
 * unit can be set by enum value or by its Description text, and both routes go through the
 * UnitWeight setter. That setter marks the base ChangeMade only when the value differs but calls
 * OnUnitChanged on every assignment. Conversion factors come from the enum value through
 * Toolbox.GetEnumValue.
 */
namespace NORROTIA.USI.Level
{
   using NORROTIA.USI.Common;
   using NORROTIA.Framework.Units;


   public class ConfigLevelApplication : ConfigApplication
   {
      private eUnitWeight unitWeight;

      public bool WindowTrackingDisplayed;

      /// <summary>
      /// Default thresholds used until changed: 250 for the sill and 60 for the soft threshold.
      /// </summary>
      public int WindowTrackingSill = 250;
      public int SoftThreshold = 60;


      public ConfigLevelApplication()
      {
         unitWeight = eUnitWeight.Pound;
         Details = new ConfigDetails();
      }

      public eUnitWeight UnitWeight
      {
         get { return unitWeight; }
         set
         {
            // ChangeMade is raised only on a real change, yet OnUnitChanged still runs when the
            // same unit is assigned again.
            if (unitWeight != value)
            {
               base.ChangeMade = true;
            }

            unitWeight = value;
            OnUnitChanged();
         }
      }

      public string UnitWeightString
      {
         get { return NORROTIA.Framework.Toolbox.GetEnumDescription(unitWeight); }
         set
         {
            // Scans every weight unit for a matching description. With no match the unit is left
            // unchanged, and if several units match, the last one wins.
            foreach (eUnitWeight unit in NORROTIA.Framework.Toolbox.GetEnumItem(eUnitWeight.Pound))
            {
               if (NORROTIA.Framework.Toolbox.GetEnumDescription(unit) == value)
               {
                  UnitWeight = unit;
               }
            }
         }

      }

      public float UnitConvertorWeight
      {
         get { return NORROTIA.Framework.Toolbox.GetEnumValue(unitWeight); }
      }

      public float GetUnitConvertionWeight()
      {
         return NORROTIA.Framework.Toolbox.GetEnumValue(UnitWeight);
      }

      public string GetWeightUnitAsString()
      {
         return NORROTIA.Framework.Toolbox.GetEnumDescription(unitWeight);
      }

      public void SetWeightUnitAsString(string weightUnit)
      {
         // Unlike the UnitWeightString setter, this also sets the static SelectedUnitAbbreviation,
         // even when no unit matches the text.
         Unit<eUnitWeight>.SelectedUnitAbbreviation = weightUnit;
         foreach (eUnitWeight unit in NORROTIA.Framework.Toolbox.GetEnumItem(eUnitWeight.Pound))
         {
            if (NORROTIA.Framework.Toolbox.GetEnumDescription(unit) == weightUnit)
            {
               UnitWeight = unit;
            }
         }
      }
   }
}
