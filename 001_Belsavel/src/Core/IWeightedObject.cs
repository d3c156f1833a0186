namespace Belsavel.Core
{
    /// <summary>
    /// Interface for objects that contain a weight, used in the WeightedDistribution class
    /// </summary>
    public interface IWeightedObject
    {
        /// <summary>
        /// Value of the weight for the object
        /// </summary>
        int Weight { get; }
    }
}
