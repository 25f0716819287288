namespace WelviVio.Revit
{
    /// <summary>
    /// Picks non-riser ducts; the same filter as HorizonDuctFilter.
    /// </summary>
    public class NRDuctFilter : HorizonDuctFilter
    {
    }
}
