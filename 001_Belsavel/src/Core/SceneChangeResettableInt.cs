namespace Belsavel.Core
{
    /// <summary>
    /// An int that goes back to its initial value whenever a new scene loads, so counts tied to
    /// the objects of the old scene do not outlive them.
    /// </summary>
    public class SceneChangeResettableInt : ISceneChangeResettable
    {
        private readonly int _initialValue;

        public SceneChangeResettableInt(int initialValue)
        {
            _initialValue = initialValue;
            Value = initialValue;
            SceneChangeResettableManager.Register(this);
        }

        public int Value { get; set; }

        public void ResetOnSceneChange()
        {
            Value = _initialValue;
        }
    }
}
