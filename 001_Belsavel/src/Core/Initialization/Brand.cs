namespace Belsavel.Core.Initialization
{
    /// <summary>
    /// The games built from this code.
    /// </summary>
    public enum Brand
    {
        Belsavel,
        CityNext
    }
}
