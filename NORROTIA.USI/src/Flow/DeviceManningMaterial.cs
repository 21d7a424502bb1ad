/*
 * Lists the materials offered for Manning's formula, each with a display label and a roughness
 * coefficient in its Value attribute. A larger coefficient means a rougher surface, and so less
 * flow for the same depth and slope. Users see the labels, not the member names, and the list runs
 * mostly alphabetically by label.
 */
namespace NORROTIA.USI.Flow
{
    /// <summary>
    /// Manning's Material Definitions
    /// </summary>
    public enum DeviceManningMaterial
    { 
        /// <summary>
        /// Members take the numbers 0 to 39 in declaration order. Inserting or moving a member
        /// renumbers every member after it, so any number already saved or sent would then name a
        /// different material.
        /// </summary>
        [Framework.Description("Asbestos cement"), Framework.Value(0.011f)]                AsbestosCement,
        [Framework.Description("Asphalt"), Framework.Value(.016f)]                          Asphalt,
        [Framework.Description("Brass"), Framework.Value(.011f)]                            Brasswork,
        [Framework.Description("Brickwork"), Framework.Value(.015f)]                        Brickwork,
        /// <summary>
        /// Coefficients are not unique: many materials share 0.011 or 0.012, so a coefficient alone
        /// cannot be mapped back to one material.
        /// </summary>
        [Framework.Description("Cast-iron, new"), Framework.Value(.012f)]                   CastIron,
        [Framework.Description("Clay tile"), Framework.Value(.014f)]                        Claytile,
        [Framework.Description("Concrete - centrifugally spun"), Framework.Value(.013f)]    ConcreteCentrifugally,
        [Framework.Description("Concrete - finished"), Framework.Value(.012f)]              ConcreteFinished,
        [Framework.Description("Concrete - steel forms"), Framework.Value(.011f)]           ConcreteSteel,
        [Framework.Description("Concrete - wooden forms"), Framework.Value(.015f)]          ConcreteWooden,

        [Framework.Description("Copper"), Framework.Value(.011f)]                           Copper,
        [Framework.Description("Earth"), Framework.Value(.025f)]                            Earth,
        [Framework.Description("Earth channel - clean"), Framework.Value(.022f)]            EarthchannelClean,
        [Framework.Description("Earth channel - gravelly"), Framework.Value(.025f)]         EarthchannelGravelly,
        /// <summary>
        /// The label reads as a floodplain entry although the member name sits among the earth
        /// channel ones; its coefficient, 0.035, equals that of EarthchannelStony.
        /// </summary>
        [Framework.Description("Floodplains - pasture, farmland"), Framework.Value(.035f)]  EarthchannelPasture,
        [Framework.Description("Earth channel - stony, cobbles"), Framework.Value(.035f)]   EarthchannelStony,
        [Framework.Description("Earth channel - weedy"), Framework.Value(.030f)]            EarthchannelWeedy,
        [Framework.Description("Floodplains - light brush"), Framework.Value(.050f)]        FloodplainsLightbrush,
        [Framework.Description("Floodplains - heavy brush"), Framework.Value(.075f)]       FloodplainsHeavybrush,
        /// <summary>
        /// At 0.150 this is the largest coefficient in the list, ten times the 0.015 of brickwork
        /// or wooden-form concrete.
        /// </summary>
        [Framework.Description("Floodplains - trees"), Framework.Value(.150f)]              FloodplainsTree,
        [Framework.Description("Galvanized iron"), Framework.Value(.016f)]                  GalvanizedIron,
        /// <summary>
        /// Glass, PVC and coal-tar steel share 0.010, the lowest value after the 0.009 of plastic.
        /// </summary>
        [Framework.Description("Glass"), Framework.Value(.010f)]                            Glass,
        [Framework.Description("Gravel"), Framework.Value(.029f)]                           Gravel,
        [Framework.Description("Lead"), Framework.Value(.011f)]                             Lead,
        [Framework.Description("Masonry"), Framework.Value(.025f)]                          Masonry,
        [Framework.Description("Metal - corrugated"), Framework.Value(.022f)]               MetalCorrugated,
        [Framework.Description("Natural streams - clean and straight"), Framework.Value(.03f)]         NaturalstreamClean,
        /// <summary>
        /// Shown as Plastic; at 0.009 this is the smallest coefficient in the list.
        /// </summary>
        [Framework.Description("Plastic"), Framework.Value(.009f)]                          NaturalstreamPlastic,
        [Framework.Description("Natural streams - major rivers"), Framework.Value(0.035f)]  NaturalstreamRivers,
        [Framework.Description("Natural streams - sluggish/deep pools"), Framework.Value(.04f)]     NaturalstreamSluggish,
        /// <summary>
        /// The only coefficient given to four decimal places.
        /// </summary>
        [Framework.Description("Polyethylene - Corrugated inner walls"), Framework.Value(0.0215f)]   PolyethyleneCorrugated,
        [Framework.Description("Polyethylene - Smooth inner walls"), Framework.Value(0.012f)]   PolyethyleneSmooth,
        [Framework.Description("Polyvinyl Chloride - with smooth inner walls"), Framework.Value(.01f)]      PVC,
        [Framework.Description("Steel - Coal-tar enamel"), Framework.Value(.01f)]           SteelCoaltar,
        [Framework.Description("Steel - Riveted"), Framework.Value(.019f)]                  SteelRiveted,
        [Framework.Description("Steel - smooth"), Framework.Value(.012f)]                   SteelSmooth,
        [Framework.Description("Steel - New unlined"), Framework.Value(.011f)]              SteelUnlined,
        [Framework.Description("Wood - planed"), Framework.Value(.012f)]                    WoodPlaned,
        [Framework.Description("Wood stave"), Framework.Value(.012f)]                       WoodStave,
        [Framework.Description("Wood - unplaned"), Framework.Value(.013f)]                  WoodUnplaned,
    }
}
