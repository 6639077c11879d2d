namespace Syrevex.Api.V3
{
   /// <summary>
   /// Values are not in size order, so compare units through conversion, not by number.
   /// </summary>
   public enum ModelUnits
   {
      Inches = 0,
      Millimeters = 1,         
      Feet = 2,            
      Centimeters = 3,         
      Meters = 4,            
      Kilometers = 5,
      Microns = 6,           
      /// <summary>
      /// UnknownUnits and MaxUnitTypes are not real units; MaxUnitTypes counts the members before
      /// it.
      /// </summary>
      UnknownUnits = 7,        
      MaxUnitTypes = 8    
   } // end of enum ModelUnits
} // end of namespace Syrevex.Api.V3
