namespace Belsavel.Core
{
    /// <summary>
    /// Reusing a seed gives the same sequence, so outcomes can be reproduced.
    /// </summary>
    public interface IRandomProvider
    {
        /// <summary>
        /// Seeds the random number generator with the given seed. Should be done before any other methods are called, and the same seed will generate the same sequence.
        /// </summary>
        void SetSeed(int seed);

        /// <summary>
        /// Gets the next random integer between the provided min and max integers (endpoints are inclusive for min, exclusive for max)
        /// </summary>
        int GetRandomIntegerInRange(int min, int max);

        /// <summary>
        /// Nothing in this interface states whether max is inclusive for floats.
        /// </summary>
        float GetRandomFloatInRange(float min, float max);
    }
}
