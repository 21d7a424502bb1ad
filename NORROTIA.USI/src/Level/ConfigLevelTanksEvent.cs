/*
 * Copies a list of tanks into its own list, subscribes to each tank's enabled, name and dimension
 * change events, and re-raises them as its own events. Enabled and name changes are forwarded with
 * the originating tank as sender. Dimension changes are sent with this wrapper as sender, so
 * handlers cannot tell which tank changed. Tanks are added only in the constructor, and the
 * handlers are never unsubscribed.
 */
using System;
using System.Collections.Generic;

namespace NORROTIA.USI.Level
{
   public class ConfigLevelTanksEvent
   {
      private List<ConfigLevelTank> tanks;

      public event EventHandler EnabledChanged;
      public event EventHandler NameChanged;
      public event EventHandler DimensionChanged;

      public ConfigLevelTanksEvent(List<ConfigLevelTank> tanks)
      {
         // A new list is built, so later changes to the caller's list are not seen; tanks added
         // directly to the Tanks list are not subscribed.
         this.tanks = new List<ConfigLevelTank>();

         foreach (ConfigLevelTank tank in tanks)
         {
            Add(tank);
         }
      }

      public List<ConfigLevelTank> Tanks
      {
         get { return tanks; }
      }

      private void Add(ConfigLevelTank tank)
      {
         tanks.Add(tank);
         tank.EnabledChanged += new EventHandler(Tank_EnabledChanged);
         tank.NameChanged += new EventHandler(Tank_NameChanged);
         tank.DimensionChanged += new EventHandler(Tank_DimensionChanged);
      }

      /// <summary>
      /// The tank sender is dropped here, and OnDimensionChanged reports this object instead.
      /// </summary>
      void Tank_DimensionChanged(object sender, EventArgs e)
      {
         OnDimensionChanged();
      }

      void Tank_NameChanged(object sender, EventArgs e)
      {
         OnNameChanged(sender);
      }

      private void Tank_EnabledChanged(object sender, EventArgs e)
      {
         OnEnabledChanged(sender);
      }

      private void OnEnabledChanged(object sender)
      {
         if (EnabledChanged != null)
         {
            EnabledChanged(sender, new EventArgs());
         }
      }
      private void OnNameChanged(object sender)
      {
         if (NameChanged != null)
         {
            NameChanged(sender, new EventArgs());
         }
      }
      private void OnDimensionChanged()
      {
         if (DimensionChanged != null)
         {
            DimensionChanged(this, new EventArgs());
         }
      }
   }
}
